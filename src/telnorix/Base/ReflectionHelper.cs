using System;
using Unity;

namespace telnorix.Base
{
    /// <summary>
    /// Creates types from class names and objects from types; objects are built by the Unity
    /// container, so that their constructor dependencies are injected.
    /// </summary>
    public static class ReflectionHelper
    {
        #region Types

        /// <summary>
        /// Gets the type named by a (full or assembly qualified) class name; throws when there is none.
        /// </summary>
        public static Type CreateTypeFromClassName(string className)
        {
            Type type = Type.GetType(className, false, true);
            if (type == null)
            {
                foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(className, false, true);
                    if (type != null)
                    {
                        break;
                    }
                }
            }
            if (type == null)
            {
                throw new TypeLoadException(String.Format("Type {0} not found", className));
            }
            return type;
        }

        /// <summary>
        /// Gets the type named by a class name; false (type unchanged) when there is none.
        /// </summary>
        public static bool TryCreateTypeFromClassName(ref Type type, string className)
        {
            try
            {
                type = CreateTypeFromClassName(className);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Objects

        /// <summary>
        /// Creates an object of a type through the Unity container.
        /// </summary>
        public static object CreateObjectFromType(Type type)
        {
            return UnityHelper.Container.Resolve(type);
        }

        /// <summary>
        /// Creates an object of a type: with constructor arguments by the constructor taking them,
        /// without any (or when no constructor takes them) through the Unity container.
        /// </summary>
        public static object CreateObjectFromType(Type type, object[] args)
        {
            if (args == null || args.Length == 0 || (Array.IndexOf(args, null) < 0 && type.GetConstructor(Type.GetTypeArray(args)) == null))
            {
                return CreateObjectFromType(type);
            }
            return Activator.CreateInstance(type, args);
        }

        public static bool TryCreateObjectFromType(out object obj, Type type)
        {
            try
            {
                obj = CreateObjectFromType(type);
                return true;
            }
            catch (Exception)
            {
                obj = null;
                return false;
            }
        }

        public static bool TryCreateObjectFromClassName(ref object obj, string className, params object[] args)
        {
            Type type = null;
            if (!TryCreateTypeFromClassName(ref type, className))
            {
                return false;
            }
            try
            {
                obj = CreateObjectFromType(type, args);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Gets a class name <see cref="CreateTypeFromClassName"/> loads back.
        /// </summary>
        public static string GetFullClassName(this Type type)
        {
            return type.AssemblyQualifiedName;
        }
    }
}
