using System;
using System.Web;
using ELVATEC.Web.Configuration;

namespace ELVATEC.Web
{
    /// <summary>
    /// The web application: sets up the containers before the first form is created.
    /// </summary>
    public class Global : HttpApplication
    {
        /// <summary>
        /// Runs once when the application starts, so the container is ready before any form
        /// resolves from it.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            Bootstrapper.Initialize();
        }
    }
}
