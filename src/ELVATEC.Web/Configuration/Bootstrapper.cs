/*
 * Prepares the Unity container at startup: it initializes the container, sets the file-log folder,
 * registers services and then the startup workplace. Initialize must run first, because the later
 * steps all use UnityHelper.Container.
 */
using ELVATEC.Base.Interfaces;
using ELVATEC.BL;
using ELVATEC.BL.UserOptionsConfig;
using ELVATEC.Data;
using ELVATEC.Web.Workplaces;
using telnorix.Base;
using telnorix.Base.Interfaces;
using telnorix.ServLocator;
using telnorix.WebGUI.Common;
using Unity;
using ELVATEC.Modules;
using ELVATEC.Base.Excel;
using ELVATEC.Base.Helpers;
using telnorix.Log.File;

namespace ELVATEC.Web.Configuration
{
    public class Bootstrapper
    {
        public static void Initialize()
        {
            //Inizializza la classe dei containers.
            UnityHelper.Initialize();
            // For example, an install path of C:\app sends log files to C:\app\admin\log.
            FileLogger.LogRootPath = string.Format(@"{0}\admin\log", DirPathHelper.getInstallPath());
            RegisterComponents();
            RegisterStartupWorkplace();
        }

        private static void RegisterStartupWorkplace()
        {
            UnityHelper.Container.RegisterType<IWorkplace, MainWorkplace>();
        }

        private static void RegisterComponents()
        {
            UnityHelper.Container.RegisterType<IResourcesPathProvider, ResourcesPathProvider>();
            UnityHelper.Container.RegisterType<IServiceLocatorProvider, ClassLocator>();
            UnityHelper.Container.RegisterType<UnitOfWork, UnitOfWork>();            
            UnityHelper.Container.RegisterType<IUserOptions, UserOptions>();   
            // RegisterInstance makes every resolve return this one object, while the RegisterType
            // lines above build a new object per resolve by Unity's default.
            UnityHelper.Container.RegisterInstance<ILogonHandler>(new LogonHandler());
            UnityHelper.Container.RegisterInstance<IExcelHelper>(new ExcelHelper());

            // This resolves the shared instance registered just above, so every later consumer
            // gets the helper already initialized.
            UnityHelper.Container.Resolve<IExcelHelper>().Initialize();

            ServiceLocator.InitProvider("ELVATEC,telnorix");
        }
    }
}
