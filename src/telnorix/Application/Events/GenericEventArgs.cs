using System;
using System.Collections.Generic;

namespace telnorix.Application.Events
{
    public delegate void GenericEventHandler(object sender, GenericEventArgs e);

    /// <summary>
    /// An application event of a named type, carrying named data.
    /// </summary>
    public class GenericEventArgs : EventArgs
    {
        private readonly Dictionary<string, object> m_eventData = new Dictionary<string, object>();

        public GenericEventArgs(string eventType)
        {
            EventType = eventType;
        }

        public string EventType { get; private set; }

        public void AddEventData(string key, object value)
        {
            m_eventData[key] = value;
        }

        /// <summary>
        /// Gets the data stored under a key (null when none).
        /// </summary>
        public object this[string key]
        {
            get
            {
                object value;
                m_eventData.TryGetValue(key, out value);
                return value;
            }
        }
    }
}
