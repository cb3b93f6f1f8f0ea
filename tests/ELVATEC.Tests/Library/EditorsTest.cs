/*
 * Tests the editor enhancer plumbing with two enhancer classes and a list-backed container. The
 * first test has the controller find classes implementing ITestEventEditorEnhancers through the
 * service locator. It then checks that they are added in DisplayOrder and given the editor's
 * binding source and error provider. The second test adds one enhancer by hand and drives an edit.
 * It then checks that a failed validation blocks the save and that a passing one runs BeforeSave
 * and hands the bound data to the save handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Application.Interfaces;
using telnorix.Base;
using telnorix.Base.Interfaces;
using telnorix.ServLocator;
using telnorix.WebGUI.Editors;
using telnorix.WebGUI.Editors.Controllers;
using Unity;

namespace ELVATEC.Tests.Library
{
    /// <summary>The interface an editor names to get its enhancers (found by the service locator in ELVATEC.Tests.dll).</summary>
    public interface ITestEventEditorEnhancers
    {
    }

    /// <summary>
    /// DisplayOrder 2 places it after PlacesEnhancer. Valid decides what ValidEnhancerData returns,
    /// and Saved counts BeforeSave calls.
    /// </summary>
    public class NotesEnhancer : EditorEnhancerBase, ITestEventEditorEnhancers
    {
        public bool Valid = true;
        public int Saved;

        public NotesEnhancer() { DisplayOrder = 2; }

        protected override bool ValidEnhancerData() { return Valid; }

        public override void BeforeSave() { Saved++; }
    }

    /// <summary>
    /// DisplayOrder 1, so it comes first when the enhancers are sorted.
    /// </summary>
    public class PlacesEnhancer : EditorEnhancerBase, ITestEventEditorEnhancers
    {
        public PlacesEnhancer() { DisplayOrder = 1; }
    }

    /// <summary>
    /// Keeps enhancers in the order they were added, so the test sees the order the controller
    /// used.
    /// </summary>
    public class EnhancerContainer : IAppEditorEnhancerContainer
    {
        private readonly List<IAppEditorEnhancer> _enhancers = new List<IAppEditorEnhancer>();

        public IEnumerable<IAppEditorEnhancer> EditorEnhancers { get { return _enhancers; } }

        public bool BeforeAddingEnhancers() { return true; }

        public void AddEnhancer(IAppEditorEnhancer enhancer) { _enhancers.Add(enhancer); }

        public void AfterAddingEnhancers() { }
    }

    /// <summary>J32: an editor's enhancer controller finds the classes implementing the named interface and adds them in display order, sharing the editor's binding source and error provider.</summary>
    [TestClass]
    public class EditorEnhancerControllerTest
    {
        [TestMethod]
        public void EndInitAddsTheEnhancersInDisplayOrder()
        {
            // Registers ClassLocator as the provider the service locator uses to scan for
            // implementing classes.
            UnityHelper.Container.RegisterType<IServiceLocatorProvider, ClassLocator>();
            // The roots include "ELVATEC", which lets the scan reach the enhancer classes declared
            // in this assembly.
            ServiceLocator.InitProvider("ELVATEC,telnorix");
            var editor = new EntityEditorController { EntityBindingSource = new BindingSource(), ErrorProvider = new ErrorProvider() };
            var container = new EnhancerContainer();
            var controller = new EditorEnhancerController
            {
                EntityController = editor,
                EditorEnhancerContainer = container,
                EditorEnhancersInterface = "ITestEventEditorEnhancers",
                AutoInstantiateEditorEnhancers = true
            };

            controller.BeginInit();
            // The enhancers are found and added by EndInit, after the BeginInit/EndInit pair.
            controller.EndInit();

            List<IAppEditorEnhancer> added = container.EditorEnhancers.ToList();
            // Distinct compares the classes found, Places before Notes by DisplayOrder 1 then 2,
            // whatever the number of instances.
            CollectionAssert.AreEqual(new[] { typeof(PlacesEnhancer), typeof(NotesEnhancer) }, added.Select(e => e.GetType()).Distinct().ToArray());
            // The added list equals itself sorted by DisplayOrder, so every instance went in
            // already in order.
            CollectionAssert.AreEqual(added.OrderBy(e => e.DisplayOrder).ToList(), added);
            Assert.IsTrue(added.All(e => e.SharedBindingSource == editor.EntityBindingSource && e.ErrorProvider == editor.ErrorProvider));
        }
    }

    /// <summary>J32: the entity editor hands the entity to its enhancers; saving needs every validation to pass, then runs BeforeSave and the save handler.</summary>
    [TestClass]
    public class EntityEditorControllerTest
    {
        [TestMethod]
        public void EditValidateAndSaveThroughTheEnhancers()
        {
            var editor = new EntityEditorController { EntityBindingSource = new BindingSource { DataSource = new List<string> { "Evento 7" } } };
            var notes = new NotesEnhancer();
            var container = new EnhancerContainer();
            container.AddEnhancer(notes);
            // AutoInstantiateEditorEnhancers is not set, so only the hand-added NotesEnhancer
            // takes part.
            var controller = new EditorEnhancerController { EntityController = editor, EditorEnhancerContainer = container };
            controller.EndInit();
            object saved = null;
            editor.CustomSaveRequired += (s, e) => saved = e.DataSource;
            int failures = 0;
            notes.ValidationFailed += (s, e) => failures++;

            // The value passed to EditEntity reaches each enhancer as DataEntityObject.
            editor.EditEntity(7);
            Assert.AreEqual(7, notes.DataEntityObject);

            notes.Valid = false;
            // One failing enhancer makes SaveEntity return false, raises ValidationFailed once,
            // and keeps the save handler from running.
            Assert.IsFalse(editor.SaveEntity());
            Assert.AreEqual(1, failures);
            Assert.IsNull(saved);

            notes.Valid = true;
            // Once validation passes, BeforeSave runs once and the handler receives the binding
            // source's DataSource, the one-string list.
            Assert.IsTrue(editor.SaveEntity());
            Assert.AreEqual(1, notes.Saved);
            Assert.AreSame(editor.EntityBindingSource.DataSource, saved);
        }
    }
}
