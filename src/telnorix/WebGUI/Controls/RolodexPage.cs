using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Controls
{
    /// <summary>
    /// A page of a <see cref="Rolodex"/>, named after the letters it holds.
    /// </summary>
    public class RolodexPage : WorkspaceTab
    {
        public RolodexPage(string text)
        {
            Text = text;
        }
    }
}
