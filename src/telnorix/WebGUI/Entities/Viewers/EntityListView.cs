/*
 * A ListView viewer whose items are EntityListViewItem objects carrying bound entities. Its
 * SelectedIndexChanged and ItemActivate events are both raised as SelectionChanged, and its
 * DoubleClick is raised as ItemDoubleClick. Setting SelectedItem searches the items with
 * ObjectFinderDelegate and moves the paging so the match is shown. Reading SelectedItem returns
 * the bound object of the selected item.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using telnorix.Application.Interfaces;
using telnorix.Base;
using telnorix.Base.Enums;
using telnorix.Base.Interfaces;
using telnorix.WebGUI.Entities.Interfaces;

namespace telnorix.WebGUI.Entities.Viewers
{
    public class EntityListView : Gizmox.WebGUI.Forms.ListView, IMultiEntityViewer
    {
        /// <summary>
        /// Decides whether an item's bound object matches the value passed to SelectedItem; it must
        /// be set before a non-null value is searched.
        /// </summary>
        public FindObjectDelegate ObjectFinderDelegate
        {
            get { return m_objectFinder; }
            set { m_objectFinder = value; }
        }

        private FindObjectDelegate m_objectFinder;

        public EntityListView()
        {
            this.ItemActivate += new EventHandler(WTEntityListView_ItemActivate);
            this.SelectedIndexChanged += new EventHandler(WTEntityListView_SelectedIndexChanged);
            this.DoubleClick += new EventHandler(WTEntityListView_DoubleClick);
        }

        void WTEntityListView_DoubleClick(object sender, EventArgs e)
        {
            OnItemDoubleClick();
        }

        private void OnItemDoubleClick()
        {
            if (ItemDoubleClick != null)
            {
                EventArgs args = new EventArgs();
                ItemDoubleClick(this, args);
            }
        }

        private void WTEntityListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectionChanged();
        }

        private void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                EventArgs args = new EventArgs();
                SelectionChanged(this, args);
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or when the selected item is a plain ListViewItem.
        /// </summary>
        protected virtual Object GetSelectedObject()
        {
            Object entityObject = null;
            if (this.SelectedIndex != -1)
            {
                EntityListViewItem item = this.Items[this.SelectedIndex] as EntityListViewItem;
                if (item != null)
                {
                    entityObject = item.DataBoundItem;
                }
            }
            return entityObject;
        }

        private void WTEntityListView_ItemActivate(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
            {
                EventArgs args = new EventArgs();
                SelectionChanged(this, args);
            }
        }

        /// <summary>
        /// Only the first matching item is selected. The page number is one-based: with
        /// ItemsPerPage 10, item index 23 gives 23 / 10 + 1 = 3. A null value clears the selection,
        /// while a value with no match leaves the selection unchanged.
        /// </summary>
        protected virtual void FindObject(Object objectToFind)
        {
            if (objectToFind != null) //на странице editUserEditor объект user - null 
            {
                EntityListViewItem item;
                int pageNum;
                foreach (ListViewItem lvItem in this.Items)
                {
                    item = lvItem as EntityListViewItem;
                    if (item != null && ObjectFinderDelegate(objectToFind, item.DataBoundItem))
                    {
                        base.SelectedItem = lvItem;
                        pageNum = lvItem.Index / (this.ItemsPerPage) + 1;
                        this.CurrentPage = 1;
                        this.CurrentPage = pageNum;
                        this.EnsureVisible(lvItem.Index);
                        break;
                    }
                }
            }
            else
            {
                base.SelectedItem = null;
            }
        }

        #region IEntityViewer Members

        /// <summary>
        /// Replaces the ListView's own SelectedItem with the bound object; FindObject reaches the
        /// underlying property through base.
        /// </summary>
        public Object SelectedItem
        {
            get
            {
                return GetSelectedObject();
            }
            set
            {
                FindObject(value);
            }
        }

        public event EventHandler SelectionChanged;
        public event EventHandler ItemDoubleClick;

        /// <summary>
        /// Prefers the item above the selection and falls back to the one below when the first item
        /// is selected. With three items and index 0 selected, it returns item 1. A list with
        /// exactly one item gives null.
        /// </summary>
        public Object GetNextOrPrevBoundObject()
        {
            ListViewItem nextOrPrevItem = null;
            if (this.Items.Count != 1)
            {
                if (this.SelectedIndex > 0)
                {
                    nextOrPrevItem = this.Items[this.SelectedIndex - 1];
                }
                else
                {
                    nextOrPrevItem = this.Items[this.SelectedIndex + 1];
                }
            }
            EntityListViewItem bndListItem = nextOrPrevItem as EntityListViewItem;
            return bndListItem != null ? bndListItem.DataBoundItem : null;
        }

        #endregion

        #region IMultiEntityViewer Members

        /// <summary>
        /// Items that are not EntityListViewItem are skipped, so the result can be shorter than the
        /// selection.
        /// </summary>
        public virtual ArrayList SelectedItems
        {
            get
            {
                ArrayList selectedItems = new ArrayList();
                EntityListViewItem item;
                foreach (ListViewItem lvItem in base.SelectedItems)
                {
                    item = lvItem as EntityListViewItem;
                    if (item != null)
                    {
                        selectedItems.Add(item.DataBoundItem);
                    }
                }
                return selectedItems;
            }
        }

        #endregion
    }
}
