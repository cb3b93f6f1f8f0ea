using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using telnorix.Application.Events;

namespace telnorix.WebGUI.Entities.Viewers
{
    /// <summary>
    /// Delegate to call back to perform validation that the object will succeed in getting loaded
    /// </summary>
    public delegate bool FindObjectDelegate(Object objectToFind, Object objectChecked);
    /// <summary>
    /// This callback takes a node collection and a parent object, and returns nothing.
    /// </summary>
    public delegate void LoadNodesDelegate(TreeNodeCollection treeNodeCollection, Object parentObject);
}
