/*
 * Common DataGridView base for entity viewers. It stops users from adding or deleting rows and
 * turns cell double-clicks on data rows into ItemDoubleClick. It maps SelectedItem to
 * GetSelectedObject and FindObject, which derived grids must override along with
 * GetNextOrPrevBoundObject and SelectedItems.
 */
using System;
using System.Collections;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using telnorix.Application.Interfaces;
using telnorix.Base;
using telnorix.Base.Interfaces;
using telnorix.WebGUI.Common;
using telnorix.WebGUI.Entities.Interfaces;

namespace telnorix.WebGUI.Entities.Viewers
{
    public abstract class EntityGridViewBase : DataGridView, IMultiEntityViewer
    {
        public EntityGridViewBase()
        {
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.BackgroundColor = SystemColors.Window;
            this.CellDoubleClick += new DataGridViewCellEventHandler(Grid_CellDoubleClick);
            this.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(Grid_DataBindingComplete);
        }

        /// <summary>
        /// Each completed data binding returns the grid to its first page.
        /// </summary>
        void Grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            this.CurrentPage = 1;
        }
        
        void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, which is ignored. The row is selected before the
            // event is raised, so handlers reading SelectedItem see the clicked row.
            if (e.RowIndex >= 0)
            {
                this.Rows[e.RowIndex].Selected = true;
                if (ItemDoubleClick != null)
                {
                    ItemDoubleClick(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The base versions throw NotImplementedException, so every concrete grid must override
        /// them before SelectedItem is used.
        /// </summary>
        protected virtual Object GetSelectedObject()
        {
            throw new NotImplementedException("Must be implemented in derived class");
        }

        protected virtual void FindObject(Object entityObject)
        {
            throw new NotImplementedException("Must be implemented in derived class");
        }

        #region IEntityViewer Members


        public event EventHandler ItemDoubleClick;

        public virtual Object GetNextOrPrevBoundObject()
        {
            throw new NotImplementedException("Must be implemented in derived class");
        }

        public virtual Object SelectedItem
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

        #endregion

        #region IMultiEntityViewer Members

        public virtual ArrayList SelectedItems
        {
            get
            {
                throw new NotImplementedException("Must be implemented in derived class");
            }
        }

        #endregion

        #region IMultiEntityViewer Members

        /// <summary>
        /// The interface event is forwarded to the grid's own SelectionChanged event, so
        /// subscribers receive the grid's native selection notifications.
        /// </summary>
        event EventHandler IMultiEntityViewer.SelectionChanged
        {
            add
            {
                SelectionChanged += value;
            }
            remove
            {

                SelectionChanged -= value;
            }
        }

        #endregion
    }
}
