/*
 * A TreeNode that carries a bound entity in DataBoundItem for EntityTreeView. Only the
 * label-and-item constructor sets it; all other constructors leave it null until it is assigned.
 */
using System;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Entities.Viewers
{
    public class EntityTreeNode : TreeNode
    {
        /// <summary>
        /// EntityTreeView passes this object to NodeLoader when expanding the node and to
        /// ObjectFinderDelegate when searching.
        /// </summary>
        public Object DataBoundItem
        {
            get { return m_boundItem; }
            set { m_boundItem = value; }
        }

        private Object m_boundItem;

        public EntityTreeNode()
        {
        }

        public EntityTreeNode(string strLabel) : base(strLabel)
        {
        }

        public EntityTreeNode(string strLabel, Object boundItem) : base(strLabel)
        {
            m_boundItem = boundItem;
        }

        public EntityTreeNode(string strLabel, EntityTreeNode[] objNodes) : base(strLabel, objNodes)
        {
        }

        public EntityTreeNode(string strLabel, int imageIndex, int selectedImageIndex) : base(strLabel, imageIndex, selectedImageIndex)
        {
        }

        public EntityTreeNode(string strName, string strLabel, string strIcon) : base(strName, strLabel, strIcon)
        {
        }

        public EntityTreeNode(string strLabel, int imageIndex, int selectedImageIndex, EntityTreeNode[] objNodes) : base(strLabel, imageIndex, selectedImageIndex, objNodes)
        {
        }
    }
}
