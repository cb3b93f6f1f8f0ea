/*
 * Checks BasicWorkplace's module handling in one sequence: loading with and without a caller, the
 * modal rule, a close that is refused and one that is allowed, returning to the caller, the
 * singleton rule and unloading everything. Module counts Refresh calls and lets the test decide
 * whether a close is allowed. SingleModule sets the Singelton flag in its constructor, so the
 * workplace keeps only one instance of it.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.WebGUI.UIPanel;

namespace ELVATEC.Tests.Telnorix
{
    /// <summary>J05: a workplace loads, shows and removes modules; a modal module keeps the others hidden; closing returns to the caller.</summary>
    [TestClass]
    public class WorkplaceTest
    {
        private class Module : AppModule
        {
            public int Refreshed;
            /// <summary>
            /// Returned by AllowCloseModule, so the test can switch between a refused close and an
            /// allowed one.
            /// </summary>
            public bool AllowClose = true;

            public override void Refresh(object sender, EventArgs e) { Refreshed++; }

            public override bool AllowCloseModule() { return AllowClose; }
        }

        private class SingleModule : Module
        {
            public SingleModule() { Singelton = true; }
        }

        [TestMethod]
        public void LoadShowRemoveAndModalRules()
        {
            var workplace = new BasicWorkplace();
            var list = new Module();
            var editor = new Module();

            Assert.AreSame(list, workplace.LoadModule(list));
            // Passing list as caller records it as editor's CallerModule, and the module loaded
            // last becomes active.
            Assert.AreSame(editor, workplace.LoadModule(editor, list));
            Assert.AreSame(list, editor.CallerModule);
            Assert.AreSame(editor, workplace.ActiveModule);
            Assert.AreEqual(2, workplace.ModulesCount);

            editor.Modal = true;
            workplace.ShowModule(list);
            // Showing another module while a modal one is loaded leaves the modal module active.
            Assert.AreSame(editor, workplace.ActiveModule, "a modal module stays in front");

            editor.AllowClose = false;
            // RemoveModule returns false when the module refuses to close, and the module stays
            // loaded.
            Assert.IsFalse(workplace.RemoveModule(editor));
            editor.AllowClose = true;
            editor.CloseModule();
            Assert.AreEqual(1, workplace.ModulesCount);
            Assert.AreSame(list, workplace.ActiveModule, "closing shows the caller");
            // Closing the editor shows its caller and refreshes it once.
            Assert.AreEqual(1, list.Refreshed);

            var single = new SingleModule();
            // The third argument loads the singleton without showing it.
            workplace.LoadModule(single, null, false);
            // A second SingleModule is not added; the workplace returns the instance already
            // loaded, makes it active and makes it visible.
            Assert.AreSame(single, workplace.LoadModule(new SingleModule()), "a singleton is loaded once");
            Assert.AreSame(single, workplace.ActiveModule);
            Assert.IsTrue(single.Visible, "the singleton loaded hidden is shown");
            // With every module allowing close, all are unloaded and the call returns true.
            Assert.IsTrue(workplace.UnloadAllModules());
            Assert.AreEqual(0, workplace.ModulesCount);
        }
    }
}
