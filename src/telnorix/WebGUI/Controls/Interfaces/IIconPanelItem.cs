using System;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using System.Drawing;

namespace telnorix.WebGUI.Controls.Interfaces
{
    /// <summary>
    /// Represents an item in the IconPanel
    /// </summary>
    public interface IIconPanelItem
    {
        #region Public Properties

        /// <summary>
        /// Icon of the item
        /// </summary>
        ResourceHandle Image { get; set; }

        /// <summary>
        /// Event that executes on item Click
        /// </summary>
        event EventHandler ItemClick;

        /// <summary>
        /// PictureBox sizemode
        /// </summary>
        PictureBoxSizeMode SizeMode { get; set; }

        /// <summary>
        /// Text of the item
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Size of the item
        /// </summary>
        Size Size { get; set; }

        #region Control Properties - Defined at interface level for convenience

        /// <summary>
        /// Indicates whether the control is enabled
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Indicates whether the control is visible
        /// </summary>
        bool Visible { get; set; }

        #endregion
        #endregion
    }
}
