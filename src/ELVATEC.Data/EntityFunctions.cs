/*
 * Lets LINQ to Entities queries call the model function String_Like through a string extension
 * method that Entity Framework translates.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using PostSharp.Aspects;

namespace ELVATEC.Data
{
    [Log]
    public static class EntityFunctions
    {
        [EdmFunction("Model", "String_Like")]
        public static bool Like( this string searchingIn, string lookingFor)
        {
            // Runs only when called directly outside a query, because Entity Framework translates
            // the call instead of invoking it.
            throw new NotSupportedException("Direct calls not supported");
        }
    }
}
