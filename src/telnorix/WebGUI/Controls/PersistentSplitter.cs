using System;
using Gizmox.WebGUI.Forms;
using telnorix.WebGUI.Common;

namespace telnorix.WebGUI.Controls
{
    /// <summary>
    /// A splitter that keeps the width of its docked control in a browser cookie.
    /// </summary>
    public class PersistentSplitter : Splitter
    {
        private bool m_hostControlLoaded;
        private Control m_dockedControl;

        /// <summary>
        /// The cookie holding the width.
        /// </summary>
        public string CookieName { get; set; }

        /// <summary>
        /// The control whose width the splitter changes.
        /// </summary>
        public Control DockedControl
        {
            get
            {
                return m_dockedControl;
            }
            set
            {
                if (m_dockedControl != null)
                {
                    m_dockedControl.SizeChanged -= new EventHandler(DockedControl_SizeChanged);
                }
                m_dockedControl = value;
                if (m_dockedControl != null)
                {
                    m_dockedControl.SizeChanged += new EventHandler(DockedControl_SizeChanged);
                }
            }
        }

        /// <summary>
        /// Set once the host is loaded: the docked control gets the stored width, and later widths are stored.
        /// </summary>
        public bool HostControlLoaded
        {
            get
            {
                return m_hostControlLoaded;
            }
            set
            {
                int width;
                if (value && m_dockedControl != null && !String.IsNullOrEmpty(CookieName)
                    && int.TryParse(VWGHelper.GetCookiesParameter(CookieName), out width) && width > 0)
                {
                    m_dockedControl.Width = width;
                }
                m_hostControlLoaded = value;
            }
        }

        private void DockedControl_SizeChanged(object sender, EventArgs e)
        {
            if (m_hostControlLoaded && !String.IsNullOrEmpty(CookieName))
            {
                VWGHelper.SetCookiesParameter(CookieName, m_dockedControl.Width.ToString());
            }
        }
    }
}
