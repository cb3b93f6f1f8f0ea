using System;
using System.IO;

namespace telnorix.Base.Helpers
{
    /// <summary>
    /// Configuration files and embedded resource names.
    /// </summary>
    public static class ResourcesHelper
    {
        /// <summary>
        /// Tells whether a configuration file (absolute, or relative to the application folder) exists.
        /// </summary>
        public static bool ConfigFileExists(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return false;
            }
            return File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));
        }

        /// <summary>
        /// Turns a file path into the dotted name of an embedded resource.
        /// </summary>
        public static string FileNameAsEmbeddedResource(string fileName)
        {
            return fileName.Replace('\\', '.').Replace('/', '.');
        }
    }
}
