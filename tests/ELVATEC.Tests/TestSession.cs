using ELVATEC.Base.Enums;
using ELVATEC.Web.Configuration;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Base;
using Unity;
using ILogonHandler = ELVATEC.BL.ILogonHandler;

namespace ELVATEC.Tests
{
    /// <summary>The program as Global.Application_Start sets it up, and a browser session with a user logged in.</summary>
    internal static class TestSession
    {
        /// <summary>Application_Start: Bootstrapper.Initialize (a new container with the program's registrations).</summary>
        public static void Start()
        {
            // Each call builds a new container, dropping anything registered in an earlier one.
            Bootstrapper.Initialize();
        }

        /// <summary>A new session (with a main form, which LogOff empties) and the user logged in through the LogonHandler.</summary>
        public static ILogonHandler LogOn(string login = "admin", string password = "elvatec")
        {
            // A new Context on each call, so a session left by an earlier test does not carry
            // over.
            Context.Current = new Context();
            // The main form is shown before logon, because LogOff empties it.
            new Form().Show();
            ILogonHandler logonHandler = UnityHelper.Container.Resolve<ILogonHandler>();
            string message;
            // If logon fails, the handler's message becomes the assertion message.
            Assert.AreEqual(LogonERRORCODES.Authenticated, logonHandler.Logon(login, password, default(LoginTypes), out message), message);
            return logonHandler;
        }
    }
}
