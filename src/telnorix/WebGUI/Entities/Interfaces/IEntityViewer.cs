using System;
using System.Collections;

namespace telnorix.WebGUI.Entities.Interfaces
{
    /// <summary>
    /// Implemented by Viewer classes used to view Business objects
    /// </summary>
    public interface IEntityViewer
    {
        /// <summary>
        /// SelectedItem in the Viewer 
        /// This should be the bound item in the viewer issue #1357
        /// </summary>
        object SelectedItem { get;set;}
    }

    /// <summary>
    /// Used in a viewer which displays a collection of BusinessObjects
    /// </summary>
    public interface IMultiEntityViewer : IEntityViewer
    {
        /// <summary>
        /// SelectedItem in the Viewer 
        /// This should be the bound item in the viewer issue #1357
        /// </summary>
        new object SelectedItem { get; set; }

        /// <summary>
        /// Get the items that are currently selected, if any
        /// </summary>
        ArrayList SelectedItems { get; }

        /// <summary>
        /// Raised when selection changes
        /// </summary>
        event EventHandler SelectionChanged;

        /// <summary>
        /// DoubleClickable
        /// </summary>
        event EventHandler ItemDoubleClick;

        /// <summary>
        /// Allows the controller to get the next or previous record as indicated by the viewer
        /// Used primarily when deleting a BusinessEntity in a many type viewer (grid, listview, tree)
        /// </summary>
        /// <returns>The object selected as next or preceeded relative prior to deletion</returns>
        object GetNextOrPrevBoundObject();
    }
}
