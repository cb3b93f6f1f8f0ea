/*
 * A grid viewer for lists bound through a BindingSource. It delegates current-row reads and
 * neighbour lookup to DGVHelper and implements FindObject by scanning the bound list for the
 * requested entity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using telnorix.Base.Interfaces;
using telnorix.WebGUI.Common;

namespace telnorix.WebGUI.Entities.Viewers
{
    public class EntityGenericListGridView : EntityGridViewBase
    {
        public EntityGenericListGridView()
        {
        }

        public override object GetNextOrPrevBoundObject()
        {
            return DGVHelper.GetNextOrPrevRecordObject(this);
        }

        protected override object GetSelectedObject()
        {
            return DGVHelper.GetCurrentBoundObject(this);
        }

        /// <summary>
        /// An int, string or Guid argument is treated as an ID and matched against records
        /// implementing IUniqueNumericEntity, IUniqueStringEntity or IUniqueGuidEntity. Any other
        /// value is matched by reference. Nothing happens unless DataSource is a BindingSource over
        /// an IEnumerable.
        /// </summary>
        protected override void FindObject(object entityObject)
        {
            BindingSource bsList = this.DataSource as BindingSource;
            if (bsList != null && entityObject != null)
            {
                IEnumerable records = bsList.DataSource as IEnumerable;
                if (records != null)
                {
                    IEnumerator records_enum = records.GetEnumerator();
                    int rowIndex = 0;
                    records_enum.Reset();
                    while (records_enum.MoveNext())
                    {
                        if (entityObject.GetType() == typeof(int))
                        {
                            IUniqueNumericEntity iue = records_enum.Current as IUniqueNumericEntity;
                            if (iue != null && iue.ID == (int)entityObject)
                            {
                                break;
                            }
                        }
                        else if (entityObject.GetType() == typeof(string))
                        {
                            IUniqueStringEntity iue = records_enum.Current as IUniqueStringEntity;
                            if (iue != null && iue.ID == (string)entityObject)
                            {
                                break;
                            }
                        }
                        else if (entityObject.GetType() == typeof(Guid))
                        {
                            IUniqueGuidEntity iue = records_enum.Current as IUniqueGuidEntity;
                            if (iue != null && iue.ID == (Guid)entityObject)
                            {
                                break;
                            }
                        }
                        else if (records_enum.Current == entityObject)
                        {
                            break;
                        }
                        // rowIndex counts positions in the underlying list and is used directly as
                        // the grid row, so it assumes rows appear in list order. Without a match
                        // it ends at the record count: with 5 records and 5 rows it becomes 5 and
                        // falls back to row 0 below.
                        rowIndex++;
                    }
                    if (rowIndex >= this.RowCount)
                    {
                        rowIndex = 0; //при обновлении данных возможно объект не попадет в выборку ( -->else ArgumentOutOfRange)
                    }
                    DGVHelper.SelectGridRecord(this, rowIndex);
                }
            }
        }

        #region IMultiEntityViewer Members

        /// <summary>
        /// Returns the bound objects of the selected rows, or an empty list when none are selected.
        /// </summary>
        public override ArrayList SelectedItems
        {
            get
            {
                ArrayList selectedItems = new ArrayList();
                foreach(DataGridViewRow row in SelectedRows)
                {
                    selectedItems.Add(row.DataBoundItem);
                }
                return selectedItems;
            }
        }

        #endregion
    }
}
