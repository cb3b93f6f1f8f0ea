/*
 * Plain grid row: ids of the item, its type and its parent, image handles for the type icon and
 * the edit, download and erase marks, and three text fields.
 */
using Gizmox.WebGUI.Common.Resources;

namespace ELVATEC.Modules
{
    /// <summary>
    /// Riga della griglia di FilesManager (file o cartella)
    /// </summary>
    public class FileManagerItem
    {
        /// <summary>
        /// The first four properties follow the TableField indices: ID 0, TypeId 1, ParentID 2,
        /// Type 3.
        /// </summary>
        public int ID { get; set; }
        public int TypeId { get; set; }
        public int ParentId { get; set; }
        public ImageResourceHandle Type { get; set; }
        public string Name { get; set; }
        public string LastModify { get; set; }
        public string Description { get; set; }
        public ImageResourceHandle Editable { get; set; }
        public ImageResourceHandle Downloadable { get; set; }
        public ImageResourceHandle Eraseable { get; set; }
    }
}
