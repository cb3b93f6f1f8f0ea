/*
 * Returns an object's string form, or null for a null object instead of throwing.
 */
using System;
using Gurock.SmartInspect;

namespace ELVATEC.BL.Helpers
{
    public static class ObjectExtensions
    {
        [Performance]
        [Debug]
        public static String ToStringNullable(this Object obj)
        {
            if (obj == null)
                return null;
            return obj.ToString();
        }
    }
}
