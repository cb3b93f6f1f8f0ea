using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Application.Interfaces;
using telnorix.Base.Enums;
using telnorix.Base.Interfaces;
using telnorix.WebGUI.Entities.Controllers;
using telnorix.WebGUI.Entities.Viewers;
using telnorix.WebGUI.UIPanel;

namespace ELVATEC.Tests.Library
{
    /// <summary>An entity of the viewers' tests.</summary>
    public class Evento : IUniqueNumericEntity
    {
        public int ID { get; set; }
        public string Titolo { get; set; }

        /// <summary>
        /// IDs 1 to 3 are in list order, so a row index plus one gives the entity's ID.
        /// </summary>
        public static List<Evento> Three()
        {
            return new List<Evento> { new Evento { ID = 1, Titolo = "Frana" }, new Evento { ID = 2, Titolo = "Incendio" }, new Evento { ID = 3, Titolo = "Alluvione" } };
        }
    }

    /// <summary>J32: a multi-entity controller enables its commands while something is selected, opens the editor on a double click and reselects the edited entity; a deletion moves to the neighbour.</summary>
    [TestClass]
    public class MultiEntityControllerTest
    {
        private class EventEditor : Form, IAppEditor
        {
            /// <summary>
            /// Records what the controller passed in, so the test can check which entity reached
            /// the editor.
            /// </summary>
            public object Entity { get; private set; }

            public void AddEntity() { Entity = new Evento(); }

            public void EditEntity(object entity) { Entity = entity; }
        }

        [TestMethod]
        public void CommandsFollowSelectionAndDoubleClickEdits()
        {
            List<Evento> events = Evento.Three();
            var grid = new EntityGenericListGridView { DataSource = new BindingSource { DataSource = events } };
            var controller = new MultiEntityController { EntityViewer = grid, ActionOnDoubleClick = DoubleClickBehaviour.Edit };
            var edit = new Button();
            // The attached button is enabled and disabled by the controller according to the
            // grid's selection.
            controller.AttachCommands(edit);
            int refreshed = 0;
            // Counts EntitiesNeedRefresh raises; by the time the editor has closed, the test
            // expects exactly two.
            controller.EntitiesNeedRefresh += (s, e) => refreshed++;
            var editor = new EventEditor();
            // The controller takes the editor from the handler's event args.
            controller.EntityEdit += (s, e) => e.Editor = editor;

            controller.StartController();
            // Starting the controller with a bound grid that has a selected row enables the
            // command.
            Assert.IsTrue(edit.Enabled);
            grid.ClearSelection();
            Assert.IsFalse(edit.Enabled);

            grid.PerformCellDoubleClick(1, 0);
            // Double clicking row 1 hands the second entity to the editor, which is shown modally.
            Assert.AreSame(events[1], editor.Entity);
            Assert.IsTrue(editor.Modal);
            // The selection moves to row 0 while the editor is open; after the editor closes with
            // OK, the edited entity is selected again.
            grid.PerformCellClick(0, 0);
            editor.DialogResult = DialogResult.OK;
            editor.Close();
            Assert.AreEqual(2, refreshed);
            Assert.AreSame(events[1], controller.SelectedItem);
        }

        [TestMethod]
        public void DeletionSelectsTheNeighbour()
        {
            List<Evento> events = Evento.Three();
            var grid = new EntityGenericListGridView { DataSource = new BindingSource { DataSource = events } };
            var controller = new MultiEntityController { EntityViewer = grid };
            // The handler confirms the deletion at once by invoking the callback with the event's
            // own entity event.
            controller.EntityDelete += (s, e) => e.CallBack(s, e.EntityEvent);
            grid.PerformCellClick(2, 0);

            // The last row of three is selected, so the neighbour chosen after deletion is the row
            // before it.
            controller.DeleteEntity();

            Assert.AreSame(events[1], controller.SelectedItem);
        }
    }

    /// <summary>J32: viewing an entity loads the viewer module into the target workplace with the viewer's selected entity and starts it.</summary>
    [TestClass]
    public class BaseEntityControllerTest
    {
        private class EventViewer : AppModule, IAppViewer
        {
            /// <summary>
            /// Viewed records the entity passed to ViewEntity, and Started counts StartModule
            /// calls.
            /// </summary>
            public object Viewed;
            public int Started;

            public void ViewEntity(object entity) { Viewed = entity; }

            public override void StartModule() { Started++; }
        }

        [TestMethod]
        public void ViewEntityLoadsAndStartsTheViewer()
        {
            List<Evento> events = Evento.Three();
            var list = new EntityListView();
            foreach (Evento e in events) list.Items.Add(new EntityListViewItem(e.Titolo) { DataBoundItem = e });
            // The third item is selected, so its bound entity is the one handed to the viewer.
            list.SelectedIndex = 2;
            var workplace = new BasicWorkplace();
            var controller = new SingleEntityController { EntityViewer = list, TargetPanel = workplace };
            var viewer = new EventViewer();

            // A null open type is passed; the viewer still becomes the workplace's active module
            // and is started once.
            controller.ViewEntity(viewer, null);

            Assert.AreSame(events[2], viewer.Viewed);
            Assert.AreSame(viewer, workplace.ActiveModule);
            Assert.AreEqual(1, viewer.Started);
        }

        private class GoneRowModule : AppModule, IAppViewer, IAppEditor
        {
            /// <summary>
            /// Both view and edit throw RowNotInTableException, as when the entity's row disappears
            /// before the module loads it.
            /// </summary>
            public void ViewEntity(object entity) { throw new System.Data.RowNotInTableException(); }

            public object Entity { get { return null; } }

            public void AddEntity() { }

            public void EditEntity(object entity) { throw new System.Data.RowNotInTableException(); }
        }

        [TestMethod]
        public void ARowGoneMeanwhileTakesTheModuleOutOfTheTargetPanel()
        {
            var list = new EntityListView();
            list.Items.Add(new EntityListViewItem("Frana") { DataBoundItem = new Evento { ID = 1 } });
            list.SelectedIndex = 0;
            var workplace = new BasicWorkplace();
            var controller = new MultiEntityController { EntityViewer = list, TargetPanel = workplace };
            var viewer = new GoneRowModule();
            var editor = new GoneRowModule();

            controller.ViewEntity(viewer, FormOpenTypes.Show);
            // The selection is set again before the edit call, so the editor also has an entity to
            // receive.
            list.SelectedIndex = 0;
            controller.EditEntity(editor, FormOpenTypes.Show);

            // After the exception neither module remains in the target panel.
            Assert.IsFalse(workplace.CheckModuleExists(viewer));
            Assert.IsFalse(workplace.CheckModuleExists(editor));
        }
    }
}
