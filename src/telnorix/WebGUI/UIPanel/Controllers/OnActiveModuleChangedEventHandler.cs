/*
 * Declares delegate types for notifying an active module change and for requesting one, the
 * request returning a bool.
 */
namespace telnorix.WebGUI.UIPanel.Controllers
{
    using telnorix.Application.Events;

    internal delegate void OnActiveModuleChangedEventHandler(object sender, ModuleChangedEventArgs e);

    internal delegate bool OnActiveModuleChangingEventHandler(object sender, ModuleChangingEventArgs e);
}
