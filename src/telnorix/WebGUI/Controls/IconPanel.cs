/*
 * Lays out clickable icon items in a flow panel and passes their clicks on through one panel-level
 * event. Items go in through AddItem, which accepts only objects that are both IIconPanelItem and
 * Control. The panel's own ControlAdded handler then gives each added control the current
 * ItemWidth by ItemHeight size and, for items, the current SizeMode and a click subscription.
 * ControlRemoved drops that subscription, so a removed item stops raising ItemClick. Size and mode
 * are applied when an item is added, so changing them later leaves existing items as they are.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using telnorix.WebGUI.Controls.Interfaces;
using System.Drawing;

namespace telnorix.WebGUI.Controls
{
    /// <summary>
    /// Icon panel
    /// </summary>
    public class IconPanel : FlowLayoutPanel
    {
        #region Events

        /// <summary>
        /// Raised with the clicked item's own sender and arguments, which ItemClicked passes on
        /// unchanged.
        /// </summary>
        public event EventHandler ItemClick;

        #endregion

        #region Public Properties

        // PictureBoxSizeMode on images
        private PictureBoxSizeMode m_sizeMode = PictureBoxSizeMode.StretchImage;
        public PictureBoxSizeMode SizeMode
        {
            get { return m_sizeMode; }
            set { m_sizeMode = value; }
        }

        // Height of the item
        private int m_itemHeight = 120;
        public int ItemHeight
        {
            get
            {
                return m_itemHeight;
            }
            set
            {
                // Values of 40 or more are accepted; a lower value throws and the field keeps its
                // old value.
                if (value < 40)
                    throw new ArgumentOutOfRangeException("ItemHeight must be higher than 40");
                m_itemHeight = value;
            }
        }

        // Width of the item
        private int m_itemWidth = 120;
        public int ItemWidth
        {
            get
            {
                return m_itemWidth;
            }
            set
            {
                // Same lower bound of 40 as ItemHeight.
                if (value < 40)
                    throw new ArgumentOutOfRangeException("ItemWidth must be higher than 40");
                m_itemWidth = value;
            }
        }

        /// <summary>
        /// Adds an item to the icon panel
        /// </summary>
        /// <param name="item">Item to add; must be a control</param>
        public Control AddItem(IIconPanelItem item)
        {
            // An item that is not a control throws here rather than being ignored, unlike in
            // RemoveItem.
            Control ctrlItem = item as Control;
            if (ctrlItem != null)
            {
                Controls.Add(ctrlItem);
            }
            else
            {
                throw new ArgumentException(string.Format("Item {0} is not control", item));
            }
            return ctrlItem;
        }

        /// <summary>
        /// Removes item from control
        /// </summary>
        /// <param name="item">Item to remove</param>
        public void RemoveItem(IIconPanelItem item)
        {
            Control ctrlItem = item as Control;
            // Items that are not controls are silently ignored.
            if (ctrlItem != null)
            {
                Controls.Remove(ctrlItem);
            }
        }

        /// <summary>
        /// Clear all items from the control
        /// </summary>
        public void ClearItems()
        {
            Controls.Clear();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Executed whenever an item is clicked
        /// </summary>
        private void ItemClicked(object sender, EventArgs e)
        {
            if (ItemClick != null)
            {
                ItemClick(sender, e);
            }
        }

        private void IconPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            IIconPanelItem item = e.Control as IIconPanelItem;

            // Applies to any control added, even one added straight to Controls that is not an
            // item.
            e.Control.Size = new Size(ItemWidth, ItemHeight);

            if (item != null)
            {
                item.SizeMode = SizeMode;
                item.ItemClick += new EventHandler(ItemClicked);
            }
        }

        private void IconPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            IIconPanelItem item = e.Control as IIconPanelItem;
            if (item != null)
            {
                // Removal works with a fresh delegate because delegates to the same method on the
                // same instance compare equal.
                item.ItemClick -= new EventHandler(ItemClicked);
            }
        }

        #endregion

        #region ctors
        public IconPanel()
        {
            ItemHeight = 120;
            ItemWidth = 120;
            SizeMode = PictureBoxSizeMode.StretchImage;

            // Subscribed here so that each item added after construction is sized and wired up.
            this.ControlAdded += new ControlEventHandler(IconPanel_ControlAdded);
            this.ControlRemoved += new ControlEventHandler(IconPanel_ControlRemoved);
        }

        #endregion
    }
}
