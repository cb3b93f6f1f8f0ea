using System;
using Gizmox.WebGUI.Forms;
using telnorix.WebGUI.Common;
using System.Collections;
using telnorix.Base;

namespace telnorix.WebGUI.Entities.Viewers
{
    /// <summary>
    /// GridView which assumes the BusinessObject being viewed is a
    /// BusinessEntity and can implement a next or previous method
    /// </summary>
    public class EntityBusinessEntityGridView : EntityGridViewBase
    {
        /// <summary>
        /// Creates an instance of the grid view with row headers hidden
        /// </summary>
        public EntityBusinessEntityGridView()
        {
            this.RowHeadersVisible = false;
        }

        /// <summary>
        /// Gets or sets the EntityKeyColumn value associates particualr object with a
        /// EntityKey in the BusinessObject.
        /// This must be set in the associated controller with the matching Controller Name. 
        /// </summary>
        public string EntityKeyColumn { get; set; }

        /// <summary>
        /// Gets or sets the EntityDescriptionColumn value which indicates a human readable entity 
        /// key value that can be shown in user display and details
        /// It may be an object and that's fine as we just do a ToString on the object type
        /// This must be set in the associated controller with the columns description 
        /// </summary>
        public string EntityDescriptionColumn { get; set; }

        #region EntityGridViewBase overrides which must be implemented by devolved types
        /// <summary>
        /// Get Next or Prev object value for next/prev/delete functionality
        /// </summary>
        /// <returns>object which represents EntityKeyColumn value for next/prev record</returns>
        public override object GetNextOrPrevBoundObject()
        {
            // This returns the key column value of the neighbouring row, not its bound object.
            // That is the same kind of value FindObject searches for.
            return DGVHelper.GetNextOrPrevRecordValue( this, this.EntityKeyColumn);
        }


        /// <summary>
        /// get the object representation of the currently selected object in the viewer
        /// using the EntityKeyColumn as the object identifier
        /// </summary>
        protected override object GetSelectedObject()
        {
            // The selected object is the key column value, while SelectedItems returns the rows'
            // bound items.
            return DGVHelper.GetFieldValue(this, this.EntityKeyColumn);
        }

        /// <summary>
        /// Selects the row in the viewer which represents the Entity value requested using
        /// the EntityKeyColumn as the object identifier
        /// </summary>
        /// <param name="entityObject">the Entity value to search for in the 
        /// View with EntityKeyColumn as the object reference in the BusinessEntity</param>
        protected override void FindObject(object entityObject)
        {
            // Lookup only works when DataSource is a BindingSource; otherwise no row is selected.
            BindingSource bs = this.DataSource as BindingSource;

            if (bs != null && entityObject != null)
            {
                // If Find throws, the index stays 0 after logging and the first row gets selected.
                int rowIndex = 0;

                try
                {
                    // BindingSource.Find returns -1 when no row matches, and that value is passed
                    // on to SelectGridRecord unchanged.
                    rowIndex = bs.Find(this.EntityKeyColumn, entityObject);
                }
                catch (Exception Ex)
                {
                    LoggerManager.Instance.Log(MessageLevel.Error, 
                        String.Format("Error finding object {0} in column {1} in DataSource {2}\n{3}",
                        entityObject.ToString(), this.EntityKeyColumn, bs.DataSource.ToString(),
                                             ExceptionHelper.GetExceptionMessage(Ex, true)));
                }

                DGVHelper.SelectGridRecord(this, rowIndex);
            }
        }

        /// <summary>
        /// Gets the list of items currently selected in the viewer
        /// </summary>
        public override ArrayList SelectedItems
        {
            get 
            {
                ArrayList items = new ArrayList();

                foreach( DataGridViewRow row in this.SelectedRows)
                {
                    // This returns each selected row's bound item; the list is empty when no rows
                    // are selected.
                    items.Add(row.DataBoundItem);
                }

                return items; 
            }
        }
        #endregion
    }
}
