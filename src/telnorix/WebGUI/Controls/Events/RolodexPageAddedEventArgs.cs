/*
 * Carries the RolodexPage that was just added, for handlers of the rolodex's page-added event.
 */
using System;
using Gizmox.WebGUI.Common;


namespace telnorix.WebGUI.Controls.Events
{
    public class RolodexPageAddedEventArgs : EventArgs
    {
        public RolodexPageAddedEventArgs(RolodexPage page)
        {
            RolodexPage = page;
        }

        public RolodexPage RolodexPage { get; set; }

    }
}
