/*
 * Routes string-keyed events to subscribed delegates and serves as a process-wide dispatcher
 * reached through the static Dispatcher property. A subscription pairs a component with a handler
 * and is stored in a list per event ID. DispatchEvents looks up the list for the event's type and
 * calls each handler with the original sender and arguments. Subscribers must register before an
 * event is dispatched, because nothing is queued for later delivery.
 */
using System;
using System.Collections.Generic;

namespace ELVATEC.Base.Common
{
    using PostSharp.Aspects;
    using telnorix.Application.Events;
    using System.ComponentModel;
    using telnorix.Application.Interfaces;

    public class EventHandler : Singleton<EventHandler>
    {
        #region Events
        /// <summary>
        /// 事件订阅者类
        /// </summary>
        private class EventSubscription
        {
            /// <summary>
            /// The flag for notifications from children starts false; only the three-argument
            /// constructor sets it.
            /// </summary>
            public EventSubscription(IComponent module, GenericEventHandler handler)
            {
                this.Module = module;
                this.EventHandler = handler;
                this.ReceiveNotificationsFromChilds = false;
            }

            public EventSubscription(IComponent module, GenericEventHandler handler, bool receiveNotificationsFromChilds)
                : this(module, handler)
            {
                this.ReceiveNotificationsFromChilds = receiveNotificationsFromChilds;
            }

            private bool m_ReceiveNotificationsFromChilds;
            public bool ReceiveNotificationsFromChilds
            {
                get { return this.m_ReceiveNotificationsFromChilds; }
                private set { this.m_ReceiveNotificationsFromChilds = value; }
            }

            private IComponent m_Module;
            public IComponent Module
            {
                get { return this.m_Module; }
                private set { this.m_Module = value; }
            }

            private GenericEventHandler m_EventHandler;
            public GenericEventHandler EventHandler
            {
                get { return this.m_EventHandler; }
                private set { this.m_EventHandler = value; }
            }
        }

        /// <summary>
        /// 增加对事件消息的订阅
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="module"></param>
        /// <param name="eventHandler"></param>
        public void RegisterSubscriber(string eventID, IComponent module, GenericEventHandler eventHandler)
        {
            // The list for an event ID is created on its first registration, so later lookups by
            // that ID find an entry.
            if (!this.m_eventSubscribers.ContainsKey(eventID))
            {
                this.m_eventSubscribers.Add(eventID, new List<EventSubscription>());
            }
            List<EventSubscription> _ll = this.m_eventSubscribers[eventID];
            // A module and handler pair is stored once per event ID. The module is compared by
            // reference. The handler is compared with delegate equality, so the same method on the
            // same target counts as a duplicate.
            if (_ll.Find(_es => _es.Module == module && _es.EventHandler == eventHandler) == null) 
            {
                _ll.Add(new EventSubscription(module, eventHandler));
            }
        }
        /// <summary>
        /// 取消对事件消息的订阅
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="module"></param>
        /// <param name="eventHandler"></param>
        public void UnregisterSubscriber(string eventID, IComponent module, GenericEventHandler eventHandler)
        {
            // Unregistering from an event ID that was never used still leaves an empty list stored
            // under that ID.
            if (!this.m_eventSubscribers.ContainsKey(eventID))
            {
                this.m_eventSubscribers.Add(eventID, new List<EventSubscription>());
            }
            List<EventSubscription> _es = this.m_eventSubscribers[eventID];
            if (_es == null)
                _es = new List<EventSubscription>();
            // Only the first match is removed. Registration already prevents duplicates, so there
            // is at most one.
            EventSubscription _ess = _es.Find(_s => _s.Module == module && _s.EventHandler == eventHandler);
            if (_ess != null)
            {
                _es.Remove(_ess);
            }
        }
        /// <summary>
        /// 分发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DispatchEvents(object sender, GenericEventArgs e)
        {
            // An event type with no stored entry is dropped and no handler runs.
            if (this.m_eventSubscribers.ContainsKey(e.EventType))
            {
                List<EventSubscription> _subscriptions = this.m_eventSubscribers[e.EventType];
                if (_subscriptions != null)
                {
                    // Dispatch works on a snapshot of the list. A handler that registers or
                    // unregisters during dispatch changes the stored list, not this loop. A newly
                    // added subscriber first hears the next event.
                    _subscriptions = new List<EventSubscription>(_subscriptions);
                    for (int i = 0; i < _subscriptions.Count; i++)
                    {
                        EventSubscription subscription = _subscriptions[i];
                        bool bDispatch = true;
                        // With the flag set, delivery is skipped when the sender is a visual
                        // module whose CallerModule is this subscriber's module. For example,
                        // sender X with CallerModule A is not delivered to A's handler, but is
                        // delivered to B's.
                        if (subscription.ReceiveNotificationsFromChilds)
                        {
                            IAppModuleVisual m = sender as IAppModuleVisual;
                            if (m != null && m.CallerModule == subscription.Module)
                                bDispatch = false;
                        }

                        if (bDispatch)
                            this.OnDispatchEvent(subscription.EventHandler, sender, e);
                    }
                }
            }
        }
        /// <summary>
        /// 安全引发事件
        /// </summary>
        /// <param name="eventHandler"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDispatchEvent(GenericEventHandler eventHandler, object sender, GenericEventArgs e)
        {
            // Handlers run without a try block. An exception from one handler propagates to the
            // caller, and later subscribers in the snapshot are not called.
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }
        /// <summary>
        /// 事件订阅者列表
        /// </summary>
        private Dictionary<string, List<EventSubscription>> m_eventSubscribers;
        /// <summary>
        /// 事件分发器
        /// </summary>
        public static EventHandler Dispatcher
        {
            get
            {
                // Returns the instance held by the Singleton base's Context.
                return EventHandler.Context;
            }
        }
        #endregion

        #region Ctor
        public EventHandler()
        {
            // Event IDs are matched with the dictionary's default comparer, so matching is ordinal
            // and case-sensitive.
            this.m_eventSubscribers = new Dictionary<string, List<EventSubscription>>();
        }
        #endregion
    }
}
