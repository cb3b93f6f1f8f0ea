/*
 * Finds direct child elements of an XML container by name, comparing local names by ordinal
 * case-insensitive rules while requiring an exact namespace match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Diagnostics;
using System.Xml.Serialization;
using Gurock.SmartInspect;

namespace ELVATEC.BL.Helpers
{
    public static class XDocumentExtensions
    {

        [Performance]
        [Debug]
        public static IEnumerable<XElement> ElementsCaseInsensitive(this XContainer source, XName name)
        {
            // Lazy query over direct children only; e.g. name "item" matches <Item> and <ITEM>.
            return from e in source.Elements()
                   where e.Name.Namespace == name.Namespace && e.Name.LocalName.Equals(name.LocalName, StringComparison.OrdinalIgnoreCase)
                   select e;
        }

        [Performance]
        [Debug]
        public static XElement FirstElementCaseInsensitive(this XContainer source, XName name)
        {
            // First match in document order, or null when none exists.
            return (from e in source.Elements()
                    where e.Name.Namespace == name.Namespace && e.Name.LocalName.Equals(name.LocalName, StringComparison.OrdinalIgnoreCase)
                    select e).FirstOrDefault();
        }

    }



}
