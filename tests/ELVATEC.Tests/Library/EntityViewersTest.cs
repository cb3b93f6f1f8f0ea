using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.WebGUI.Entities.Viewers;

namespace ELVATEC.Tests.Library
{
    /// <summary>J32: the generic list grid finds an entity by its numeric id.</summary>
    [TestClass]
    public class EntityGenericListGridViewTest
    {
        [TestMethod]
        public void SelectsAnEntityById()
        {
            // The test relies on the third event having ID 3, so selecting 3 must give back
            // events[2].
            List<Evento> events = Evento.Three();
            var grid = new EntityGenericListGridView { DataSource = new BindingSource { DataSource = events } };

            // Setting SelectedItem to a number finds the entity by id; reading it back gives the
            // entity itself, not the number.
            grid.SelectedItem = 3;

            Assert.AreSame(events[2], grid.SelectedItem);
            CollectionAssert.AreEqual(new[] { events[2] }, grid.SelectedItems);
        }
    }

    /// <summary>J32: the business entity grid selects, reports and steps by the value of its key column.</summary>
    [TestClass]
    public class EntityBusinessEntityGridViewTest
    {
        [TestMethod]
        public void WorksByTheKeyColumn()
        {
            // With EntityKeyColumn set, SelectedItem is written and read as the key value, not as
            // the entity.
            var grid = new EntityBusinessEntityGridView { EntityKeyColumn = "ID", DataSource = new BindingSource { DataSource = Evento.Three() } };

            grid.SelectedItem = 2;

            Assert.AreEqual(2, grid.SelectedItem);
            // Stepping from the row with ID 2 answers the key of the next row, 3.
            Assert.AreEqual(3, grid.GetNextOrPrevBoundObject());
        }
    }

    /// <summary>J32: the entity list view finds an entity with its finder, turning to its page; a double click is reported.</summary>
    [TestClass]
    public class EntityListViewTest
    {
        [TestMethod]
        public void FindsPagesAndReportsDoubleClicks()
        {
            List<Evento> events = Evento.Three();
            // With two items per page the third item falls on page 2; the finder compares an
            // item's ID with the value sought.
            var list = new EntityListView { ItemsPerPage = 2, ObjectFinderDelegate = (find, item) => ((Evento)item).ID == (int)find };
            foreach (Evento e in events) list.Items.Add(new EntityListViewItem(e.Titolo) { DataBoundItem = e });
            int doubleClicks = 0;
            list.ItemDoubleClick += (s, e) => doubleClicks++;

            list.SelectedItem = 3;
            Assert.AreSame(events[2], list.SelectedItem);
            // Pages count from 1: index 2 with two items per page is page 2.
            Assert.AreEqual(2, list.CurrentPage);
            // From the last item there is no next one, so the previous item, events[1], is
            // answered.
            Assert.AreSame(events[1], list.GetNextOrPrevBoundObject());

            // Activating an item raises ItemDoubleClick, counted once here.
            list.PerformItemActivate(list.Items[0]);
            Assert.AreEqual(1, doubleClicks);
        }
    }

    /// <summary>J32: the entity tree loads a node's children when it is first expanded (also while finding an entity) and lists the checked entities.</summary>
    [TestClass]
    public class EntityTreeViewTest
    {
        [TestMethod]
        public void LoadsChildrenOnExpandFindsAndListsChecked()
        {
            var tree = new EntityTreeView { CheckBoxes = true, ObjectFinderDelegate = (find, item) => Equals(find, item) };
            tree.NodeLoader = (nodes, parent) =>
            {
                nodes.Add(new EntityTreeNode("Comune A", parent + "/A"));
                nodes.Add(new EntityTreeNode("Comune B", parent + "/B"));
            };
            var zone = new EntityTreeNode("Zona nord", "nord");
            // The placeholder child lets the zone expand before its children exist; it is replaced
            // on the first expand, so the count below is 2, not 3.
            zone.Nodes.Add(new TreeNode("..."));
            tree.Nodes.Add(zone);

            // "nord/B" is not in the tree yet: finding it must expand the zone and run NodeLoader.
            tree.SelectedItem = "nord/B";

            Assert.AreEqual("nord/B", tree.SelectedItem);
            Assert.AreEqual(2, zone.Nodes.Count);
            Assert.AreEqual("nord/A", tree.GetNextOrPrevBoundObject());
            // Only checked nodes are listed in SelectedItems, as their bound values.
            zone.Nodes[0].Checked = true;
            CollectionAssert.AreEqual(new[] { "nord/A" }, tree.SelectedItems);
        }
    }
}
