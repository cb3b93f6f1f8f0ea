/*
 * Declares that the partial User entity implements IDetectChangesEntity and nests an empty
 * ColumnNames class.
 */
using PostSharp;
using PostSharp.Aspects;
using PostSharp.Aspects.Advices;
using PostSharp.Extensibility;
using PostSharp.Aspects.Dependencies;


using telnorix.Base;
using telnorix.EntityBase.Interfaces;


namespace ELVATEC.Data
{
    public partial class User : IDetectChangesEntity
    {

        /// <summary>
        /// Holds no members beyond a public parameterless constructor.
        /// </summary>
        public class ColumnNames
        {
            public ColumnNames()
            {
            }
        }
    }

}
