/*
 * Sends a menu-load request to EventNotificationHelper.FireEvent under the event name
 * LoadMenuItemByID.
 */
using ELVATEC.Base.Helpers;
using System.Collections.Generic;

namespace ELVATEC.Base.Helpers
{
    public class GlobalEvents
    {
        public static void FireLoadMenuItemByID(object sender, LoadMenuParams par)
        {
            // The same string is used as the event name and as the key of the pair that carries
            // par.
            EventNotificationHelper.FireEvent(sender, "LoadMenuItemByID", new KeyValuePair<string, object>("LoadMenuItemByID", par));
        }
    }
}
