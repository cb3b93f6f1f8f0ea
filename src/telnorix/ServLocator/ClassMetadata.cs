/*
 * Describes one class and interface pairing recorded by ClassRepository, and lazily turns the
 * stored full class name into a Type that is cached for later calls.
 */
using System;
using telnorix.Base;
using telnorix.Base.Helpers;

namespace telnorix.ServLocator
{

    public class ClassMetadata
    {
        private Type _type;

        #region Properties

        public String ClassName { get; set; }
        public String FullClassName { get; set; }
        public String InterfaceName { get; set; }

        #endregion

        #region Constructors

        public ClassMetadata()
        {
        }

        #endregion

        /// <summary>
        /// A failed resolution leaves _type null, so every later call tries again; any exception
        /// from either helper is logged and swallowed here, so resolving never throws to the
        /// caller.
        /// </summary>
        public Type GetClassType(bool ignoreExceptions)
        {
            if (_type == null)
            {
                try
                {
                    if (ignoreExceptions)
                    {
                        ReflectionHelper.TryCreateTypeFromClassName(ref _type, this.FullClassName);
                    }
                    else
                    {
                        _type = ReflectionHelper.CreateTypeFromClassName(this.FullClassName);
                    }
                }
                catch (Exception ex)
                {
                    telnorix.Base.Helpers.ErrorHandler.LogError(String.Format("Error creating type {0} in GetClassType", this.FullClassName), ex);
                    _type = null;
                }
            }
            return _type;
        }

    }
}
