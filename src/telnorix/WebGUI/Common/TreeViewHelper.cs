using System;
using System.Reflection;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Common
{
    /// <summary>
    /// Tree view utilities.
    /// </summary>
    public static class TreeViewHelper
    {
        /// <summary>
        /// Gets the label of the first node (depth first) whose property has the given value as text; empty when none.
        /// </summary>
        public static string FindNodeLabelByProperty(TreeNodeCollection nodes, string propertyName, string value)
        {
            foreach (TreeNode node in nodes)
            {
                PropertyInfo property = node.GetType().GetProperty(propertyName);
                object propertyValue = property == null ? null : property.GetValue(node, null);
                if (propertyValue != null && propertyValue.ToString() == value)
                {
                    return node.Label;
                }
                string label = FindNodeLabelByProperty(node.Nodes, propertyName, value);
                if (!String.IsNullOrEmpty(label))
                {
                    return label;
                }
            }
            return string.Empty;
        }
    }
}
