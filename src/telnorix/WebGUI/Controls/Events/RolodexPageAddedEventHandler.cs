/*
 * Signature for handlers told that a page was added to a rolodex.
 */
using Gizmox.WebGUI.Common;

namespace telnorix.WebGUI.Controls.Events
{
    public delegate void RolodexPageAddedEventHandler(object sender, RolodexPageAddedEventArgs e);
}
