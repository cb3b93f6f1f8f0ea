/*
 * A ListViewItem that carries an arbitrary bound entity in DataBoundItem. EntityListView reads
 * that value for selection, searching and multi-selection. The constructors only forward to
 * ListViewItem and leave the bound entity null.
 */
using System;
using System.Drawing;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Entities.Viewers
{
    public class EntityListViewItem : ListViewItem
    {        
        private Object m_boundItem;

        public EntityListViewItem()
        {
        }

        public EntityListViewItem(string strText) : base(strText)
        {
        }

        public EntityListViewItem(string[] strItems) : base(strItems)
        {
        }

        public EntityListViewItem(ListViewItem.ListViewSubItem[] arrSubItems, int intImageIndex) : base(arrSubItems, intImageIndex)
        {
        }

        public EntityListViewItem(string strText, int intImageIndex) : base(strText, intImageIndex)
        {
        }

        public EntityListViewItem(string[] strItems, int intImageIndex) : base(strItems, intImageIndex)
        {
        }

        public EntityListViewItem(string[] strItems, int intImageIndex, Color objForeColor, Color objBackColor, System.Drawing.Font objFont) : base(strItems, intImageIndex, objForeColor, objBackColor, objFont)
        {
        }

        /// <summary>
        /// Must be set by the code that fills the list; an item left null is reported as a null
        /// selection and never matches a search by its entity.
        /// </summary>
        public Object DataBoundItem
        {
            get { return m_boundItem; }
            set { m_boundItem = value; }
        }
    }
}
