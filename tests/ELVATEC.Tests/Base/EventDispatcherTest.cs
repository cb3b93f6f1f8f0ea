/*
 * Tests the dispatcher reached through ELVATEC.Base.Common.EventHandler.Dispatcher: it subscribes
 * a handler to a named event, fires events through GlobalEvents and EventNotificationHelper,
 * unsubscribes, and checks that a new WebGUI Context gives a fresh dispatcher.
 */
using System.ComponentModel;
using ELVATEC.Base.Helpers;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Application.Events;

namespace ELVATEC.Tests.Base
{
    /// <summary>J05: the per-session event dispatcher delivers a fired event to its registered handlers only.</summary>
    [TestClass]
    public class EventDispatcherTest
    {
        [TestMethod]
        public void RegisterDispatchUnregister()
        {
            // The dispatcher is tied to Context.Current, so a context must exist before the
            // dispatcher is read.
            Context.Current = new Context();
            IComponent module = new System.ComponentModel.Component();
            object received = null;
            int calls = 0;
            GenericEventHandler handler = (sender, e) => { calls++; received = e["LoadMenuItemByID"]; };
            var dispatcher = ELVATEC.Base.Common.EventHandler.Dispatcher;

            dispatcher.RegisterSubscriber("LoadMenuItemByID", module, handler);
            // Registering the same event, module and handler twice must still give a single call
            // for each fire.
            dispatcher.RegisterSubscriber("LoadMenuItemByID", module, handler);
            var par = new LoadMenuParams(ELVATEC.Base.Enums.MenuIDS.ToDoList);
            GlobalEvents.FireLoadMenuItemByID(this, par);
            Assert.AreEqual(1, calls);
            Assert.AreSame(par, received);

            // An event with another name does not reach the handler.
            EventNotificationHelper.FireEvent(this, "OtherEvent");
            Assert.AreEqual(1, calls);

            dispatcher.UnregisterSubscriber("LoadMenuItemByID", module, handler);
            GlobalEvents.FireLoadMenuItemByID(this, par);
            Assert.AreEqual(1, calls);

            Context.Current = new Context();
            Assert.AreNotSame(dispatcher, ELVATEC.Base.Common.EventHandler.Dispatcher);
        }
    }
}
