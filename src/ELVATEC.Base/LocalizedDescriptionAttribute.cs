/*
 * Provides a DescriptionAttribute whose text is looked up on every read from the resources of the
 * given type, in the current UI culture.
 */
using System;
using System.Text;
using telnorix.Base;
using System.Resources;
using System.ComponentModel;

namespace ELVATEC.Base
{
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _resourceKey;
        private readonly ResourceManager _resource;
        public LocalizedDescriptionAttribute(string resourceKey, Type resourceType)
        {
            _resource = new ResourceManager(resourceType);
            _resourceKey = resourceKey;
        }

        public override string Description
        {
            get
            {
                string displayName = _resource.GetString(_resourceKey);

                // A missing or empty entry returns the key wrapped in double brackets, so "Status"
                // becomes "[[Status]]" and untranslated keys stay visible.
                return string.IsNullOrEmpty(displayName)
                 ? string.Format("[[{0}]]", _resourceKey)
                    : displayName;

            }
        }
    }
}
