using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Aspects;

namespace ELVATEC.Base.Helpers
{
    public static class MyListExtension
    {
        /// <summary>
        /// Insert new string element without duplicate item (case-insensitive comparison)
        /// </summary>
        /// <param name="list">extended list</param>
        /// <param name="elem">element to insert</param>
        public static void AddUnique(this List<string> list, string elem)
        {
            // Linear scan on every call; a null item already in the list makes s.Equals throw
            // NullReferenceException.
            if (!list.Any(s => s.Equals(elem, StringComparison.OrdinalIgnoreCase))) list.Add(elem);
        }
    }
}
