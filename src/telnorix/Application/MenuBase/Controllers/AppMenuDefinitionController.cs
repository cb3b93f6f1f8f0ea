using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Base;
using Unity;

namespace telnorix.Application.MenuBase.Controllers
{
    /// <summary>
    /// Reads a menu definition from an XML file:
    /// &lt;Menu SecurityHandler="class"&gt;&lt;MenuItem ID="" Name="" Icon="" Module=""&gt;&lt;Property Name="" Value=""/&gt;
    /// &lt;MenuItem .../&gt;&lt;/MenuItem&gt;&lt;/Menu&gt;. The entries are made by the
    /// <see cref="IAppMenuEntryDefinition"/> implementation registered in the Unity container.
    /// </summary>
    public class AppMenuDefinitionController
    {
        private readonly XmlDocument m_document = new XmlDocument();

        public AppMenuDefinitionController(string configFile)
        {
            m_document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFile));
            string securityHandler = m_document.DocumentElement.GetAttribute("SecurityHandler");
            if (!String.IsNullOrEmpty(securityHandler))
            {
                object handler = null;
                ReflectionHelper.TryCreateObjectFromClassName(ref handler, securityHandler);
                SecurityHandler = handler as IAppMenuSecurityHandler;
            }
        }

        /// <summary>
        /// The security handler the file names, if any.
        /// </summary>
        public IAppMenuSecurityHandler SecurityHandler { get; private set; }

        /// <summary>
        /// Builds the menu entry definitions of the file.
        /// </summary>
        public List<IAppMenuEntryDefinition> InitMenuConfiguration()
        {
            return ReadEntries(m_document.DocumentElement);
        }

        private static List<IAppMenuEntryDefinition> ReadEntries(XmlElement parent)
        {
            List<IAppMenuEntryDefinition> entries = new List<IAppMenuEntryDefinition>();
            foreach (XmlNode node in parent.SelectNodes("MenuItem"))
            {
                XmlElement element = (XmlElement)node;
                IAppMenuEntryDefinition entry = UnityHelper.Container.Resolve<IAppMenuEntryDefinition>();
                entry.ID = element.GetAttribute("ID");
                entry.Name = element.GetAttribute("Name");
                entry.IconName = element.GetAttribute("Icon");
                entry.ModuleClassName = element.GetAttribute("Module");
                foreach (XmlNode property in element.SelectNodes("Property"))
                {
                    entry.PropertyName = ((XmlElement)property).GetAttribute("Name");
                    entry.PropertyValue = ((XmlElement)property).GetAttribute("Value");
                }
                entry.ChildMenus = ReadEntries(element);
                entries.Add(entry);
            }
            return entries;
        }
    }
}
