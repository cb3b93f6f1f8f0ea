/*
 * Wraps an event id and optional key/value pairs in a GenericEventArgs and passes it, with the
 * sender, to Dispatcher.DispatchEvents.
 */
using System;
using System.Collections.Generic;

namespace ELVATEC.Base.Helpers
{
    public class EventNotificationHelper
    {
        public static void FireEvent(object sender, string eventId, params KeyValuePair<string,object>[] eventArg)
        {
            telnorix.Application.Events.GenericEventArgs e ;

            e = new telnorix.Application.Events.GenericEventArgs(eventId);
            // A null eventArg is skipped, so the event is still dispatched with no data; pairs are
            // added in the order given.
            if (eventArg != null)
            {
                foreach (KeyValuePair<string, object> p in eventArg)
                {
                    e.AddEventData(p.Key, p.Value);
                }
            }

            ELVATEC.Base.Common.EventHandler.Dispatcher.DispatchEvents(sender, e);
        }
    }
}
