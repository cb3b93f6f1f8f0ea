/*
 * Three control tests. The rolodex test splits a comma-separated range string into pages, turns to
 * the page covering a letter, and swaps between its pages and other tabs with SetForFilter. The
 * icon panel test checks that added items take the panel's size and size mode and that clicks are
 * forwarded only until an item is removed. The tree combo box test maps a value to the label of
 * the node with that tag, and sets both from a node picked in its drop-down.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.WebGUI.Controls;
using telnorix.WebGUI.Controls.Interfaces;
using telnorix.WebGUI.Controls.Ownerdraw;

namespace ELVATEC.Tests.Library
{
    /// <summary>J32: a rolodex makes a page per letter range, turns to the page of a letter and swaps its pages for the other tabs when filtering.</summary>
    [TestClass]
    public class RolodexTest
    {
        [TestMethod]
        public void PagesLettersAndFilter()
        {
            var rolodex = new Rolodex();
            var added = new List<string>();
            rolodex.RolodexPageAdded += (s, e) => added.Add(e.RolodexPage.Text);

            // The spaces after the commas do not reach the page texts, as the next assertion
            // shows.
            rolodex.CreatePages("A-C, D-L, M-R, S-Z");
            CollectionAssert.AreEqual(new[] { "A-C", "D-L", "M-R", "S-Z" }, added);
            Assert.AreEqual(0, rolodex.SelectedIndex);
            // 'P' falls in M-R, the third page, so the index becomes 2.
            rolodex.ActivateRolodexTab('P');
            Assert.AreEqual(2, rolodex.SelectedIndex);

            var results = new WorkspaceTab("Risultati");
            rolodex.TabPages.Add(results);
            // false hides every rolodex page and selects the other tab; true then shows the pages
            // again, selects the first, and hides the results tab.
            rolodex.SetForFilter(false);
            Assert.AreSame(results, rolodex.SelectedItem);
            Assert.IsTrue(rolodex.TabPages.OfType<RolodexPage>().All(p => !p.Visible));
            rolodex.SetForFilter(true);
            Assert.AreEqual("A-C", rolodex.SelectedItem.Text);
            Assert.IsFalse(results.Visible);
        }
    }

    /// <summary>J32: an icon panel sizes its items and reports their clicks until they are removed.</summary>
    [TestClass]
    public class IconPanelTest
    {
        /// <summary>
        /// A minimal item that can raise its own ItemClick, so the test can click it without a UI.
        /// </summary>
        private class IconItem : Control, IIconPanelItem
        {
            public ResourceHandle Image { get; set; }
            public PictureBoxSizeMode SizeMode { get; set; }
            public event EventHandler ItemClick;

            public void ClickIcon() { if (ItemClick != null) ItemClick(this, EventArgs.Empty); }
        }

        [TestMethod]
        public void SizesItemsAndReportsClicks()
        {
            var panel = new IconPanel { ItemWidth = 64, ItemHeight = 80, SizeMode = PictureBoxSizeMode.Zoom };
            var item = new IconItem();
            var clicked = new List<object>();
            panel.ItemClick += (s, e) => clicked.Add(s);

            // Adding applies the panel's ItemWidth, ItemHeight and SizeMode to the item.
            panel.AddItem(item);
            Assert.AreEqual(new Size(64, 80), item.Size);
            Assert.AreEqual(PictureBoxSizeMode.Zoom, item.SizeMode);
            item.ClickIcon();
            panel.RemoveItem(item);
            // This click comes after removal; clicked ends with one entry, so it was not
            // forwarded.
            item.ClickIcon();

            CollectionAssert.AreEqual(new object[] { item }, clicked);
        }
    }

    /// <summary>J32: a tree combo box shows the label of the node whose tag is its value; picking a node in the drop-down sets both.</summary>
    [TestClass]
    public class TreeComboBoxTest
    {
        /// <summary>
        /// Exposes the protected GetCustomDropDown so the test can reach the drop-down's tree.
        /// </summary>
        private class OpenableTreeComboBox : TreeComboBox
        {
            public Form OpenDropDown() { return GetCustomDropDown(); }
        }

        [TestMethod]
        public void ValueAndDropDownPick()
        {
            var source = new TreeView();
            TreeNode zone = source.Nodes.Add("Zona nord");
            zone.Tag = "N";
            zone.Nodes.Add(new TreeNode("Comune A") { Tag = "NA" });
            var combo = new OpenableTreeComboBox { TreeDataSource = source };

            // "NA" is the tag of a child node, so the search goes below the top level.
            combo.Value = "NA";
            Assert.AreEqual("Comune A", combo.Text);
            // No node has tag "S"; ThrowsException requires exactly System.Exception, not a
            // subclass.
            Assert.ThrowsException<Exception>(() => combo.Value = "S");

            // The drop-down form holds exactly one TreeView, and Single enforces that.
            TreeView tree = combo.OpenDropDown().Controls.OfType<TreeView>().Single();
            tree.PerformNodeClick(tree.Nodes[0]);
            Assert.AreEqual("N", combo.Value);
            Assert.AreEqual("Zona nord", combo.Text);
        }
    }
}
