/*
 * Checks the first-session and application-start flags across two fresh contexts, restoring the
 * caller's context in finally so later tests keep theirs.
 */
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Application.Web;

namespace ELVATEC.Tests.Library
{
    /// <summary>J31: the first session to ask is the application's first; the application start is reported once, to it.</summary>
    [TestClass]
    public class ApplicationHelperTest
    {
        [TestMethod]
        public void FirstSessionAndApplicationStart()
        {
            Context previous = Context.Current;
            try
            {
                Context.Current = new Context();
                // This holds only if no earlier code in the test process has asked.
                Assert.IsTrue(ApplicationHelper.IsFirstSession);
                Assert.IsTrue(ApplicationHelper.IsApplicationStart);
                // The start flag reads true once and false on every later read.
                Assert.IsFalse(ApplicationHelper.IsApplicationStart);

                Context.Current = new Context();
                // A second context is not the first session and never sees the start flag.
                Assert.IsFalse(ApplicationHelper.IsFirstSession);
                Assert.IsFalse(ApplicationHelper.IsApplicationStart);
            }
            finally
            {
                Context.Current = previous;
            }
        }
    }
}
