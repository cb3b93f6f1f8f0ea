using System;
using Gizmox.WebGUI.Forms;

namespace ELVATEC.Base.Common
{
    /// <summary>
    /// Defines a singleton type with the ability to store singleton instances in different contexts .
    /// </summary>
    /// <typeparam name="T">Type of the singleton.</typeparam>
    public class Singleton<T> where T : class, new()
    {
        /// <summary>
        /// One lock object per closed type T, shared by Global, Session and Context and by every
        /// session, since static fields exist once per generic instantiation.
        /// </summary>
        private static object _syncroot = new object();
        private static T _defaultInstance;

        /// <summary>
        /// Gets the key used to retrive the object from the cache.
        /// </summary>
        private static string Key
        {
            get
            {
                // Uses the closed generic name, so each T gets its own slot in the session and
                // context stores, e.g. Singleton<A> and Singleton<B> never collide.
                return typeof(Singleton<T>).FullName;
            }
        }

        /// <summary>
        /// Session variable
        /// </summary>
        private static T SessionValue
        {
            get
            {
                T result = (T)VWGContext.Current.Session[Key];
                return result;
            }
            set
            {
                VWGContext.Current.Session[Key] = value;
            }
        }

        /// <summary>
        /// Context variable
        /// </summary>
        private static T ContextValue
        {
            get
            {
                T result = (T)VWGContext.Current[Key];
                return result;
            }
            set
            {
                VWGContext.Current[Key] = value;
            }
        }

        /// <summary>
        /// Gets the global default instance.
        /// </summary>
        public static T Global
        {
            get
            {
                if (_defaultInstance == null)
                {
                    lock (_syncroot)
                    {
                        // The outer check skips locking once created; this inner check keeps
                        // creation to a single instance.
                        if (_defaultInstance == null)
                        {
                            _defaultInstance = new T();
                        }
                    }
                }
                return _defaultInstance;
            }
        }

        /// <summary>
        /// Gets the session default instance/
        /// </summary>
        public static T Session
        {
            get
            {
                T result = SessionValue;

                if (result == null)
                {
                    lock (_syncroot)
                    {
                        // Read again under the lock so a thread that waited does not replace the
                        // instance another thread just stored.
                        result = SessionValue;

                        if (result == null)
                        {
                            SessionValue = result = new T();
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the context default instance.
        /// </summary>
        public static T Context
        {
            get
            {
                T result = ContextValue;

                if (result == null)
                {
                    lock (_syncroot)
                    {
                        result = ContextValue;

                        if (result == null)
                        {
                            // Stored per context, so a different context gets its own T.
                            ContextValue = result = new T();
                        }
                    }
                }

                return result;
            }
        }
    }      
}
