using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using telnorix.Base;
using telnorix.Base.Helpers;

namespace telnorix.ServLocator
{

    public class ClassRepository
    {
        private static HashSet<ClassMetadata> _repository;
        private static List<string> _applicationRootNames;

        /// <summary>
        /// Never returns null; the set is created on first access.
        /// </summary>
        public static HashSet<ClassMetadata> Current
        {
            get
            {
                if (_repository == null)
                {
                    // Array has not been initialized, do so now.
                    _repository = new HashSet<ClassMetadata>();
                }
                return _repository;
            }
        }

        public static void InitRepository(string appRootNames)
        {
            // sets this.ApplicationRootNames property
            SetApplicationRootNames(appRootNames);

            // create a temporary application domain, which is unloaded once the scan is done
            AppDomain tempDomain = AppDomain.CreateDomain("NewApplicationDomain");

            // get a list of assemblies in the local folder that contain classes that are used by the library's
            // service locator pattern
            try
            {
                // Scans DLLs with Assembly.LoadFile, which loads them into the current domain.
                LoadClassesWithInterfaces();
            }
            catch (Exception ex)
            {
                LoggerManager.Instance.Log(MessageLevel.ErrorMessage, ExceptionHelper.GetExceptionMessage(ex, true));
                // Rethrows after logging, so callers see the failure. The finally block still
                // unloads the domain.
                throw;
            }
            finally
            {
                // need to ensure appDomain is unloaded, even when exception occurs
                AppDomain.Unload(tempDomain);
            }
        }

        private static void LoadClassesWithInterfaces()
        {
            // When a private bin path is configured, that path is scanned instead of the base
            // directory.
            string appLoc = AppDomain.CurrentDomain.RelativeSearchPath != null ? AppDomain.CurrentDomain.RelativeSearchPath : AppDomain.CurrentDomain.BaseDirectory;
            string[] files = Directory.GetFiles(appLoc, "*.dll");
            foreach (string s in files)
            {
                // get the filename for each DLL
                string fileName = Path.GetFileName(s);
                // check if we even need to load this assembly
                if (BelongsToApplication(fileName))
                {
                    // load the assembly
                    Assembly assembly = Assembly.LoadFile(s);
                    Type[] assemblyTypes = null;
                    // GetExportedTypes can fail, for example when a dependency cannot be loaded.
                    // The assembly is then logged and skipped, and the scan continues.
                    try
                    {
                        // get all classes within the assembly
                        assemblyTypes = assembly.GetExportedTypes();
                    }
                    catch (Exception ex)
                    {
                        telnorix.Base.Helpers.ErrorHandler.LogError(String.Format("Error when getting types for {0}", s), ex);
                    }
                    if (assemblyTypes != null)
                    {
                        // get all types that are classes and are public
                        IEnumerable<Type> types = assemblyTypes.Where(x => x.IsClass && x.IsPublic);
                        foreach (Type _t in types)
                        {
                            // get all interfaces 
                            IEnumerable<Type> interf = _t.GetInterfaces().Where(x => BelongsToApplication(x.FullName));
                            foreach (Type t in interf)
                            {
                                ClassMetadata cm = new ClassMetadata { ClassName = _t.Name, FullClassName = _t.GetFullClassName(), InterfaceName = t.Name };
                                // ClassMetadata does not override equality, so the set compares by
                                // reference. Running InitRepository twice adds every entry again.
                                Current.Add(cm);
                            }
                        } // foreach type _t
                        assembly = null;
                    } // if we have assembly
                } // if belongs to app
            } // foreach file

            // force a garbage collection
            GC.Collect();
        }

        #region Application root names

        protected static List<string> ApplicationRootNames
        {
            get
            {
                // Falls back to "telnorix" when InitRepository was never called.
                if (_applicationRootNames == null)
                {
                    // Array has not been initialized, do so now:
                    // this defaults to "telnorix"
                    SetApplicationRootNames("telnorix");
                }
                return _applicationRootNames;
            }
        }

        /// <summary>
        /// The library is capable of loading types defined in different DLLs, if you can set multiple root names
        /// for different applications that use this library. This library will pick up types that belong to either 
        /// one or the other DLLs.
        /// </summary>
        /// <remarks>The application root names must be set through InitRepository prior to using the service locator</remarks>
        /// <param name="appRootNames">Comma separated list of application root names</param>
        private static void SetApplicationRootNames(string appRootNames)
        {
            _applicationRootNames = new List<string>();
            // Names are upper-cased but not trimmed. "a, b" gives "A" and " B", and " B" never
            // matches any name.
            _applicationRootNames.AddRange(appRootNames.ToUpper().Split(','));
        }

        private static bool BelongsToApplication(string objectIdentifier)
        {
            if (objectIdentifier == null)
            {
                return false;
            }
            // Case-insensitive prefix match. The root "TELNORIX" also matches "TelnorixTools.dll".
            int count = ApplicationRootNames.Where(x => objectIdentifier.ToUpper().StartsWith(x)).Count();
            return (count > 0);
        }

        #endregion
    }
}
