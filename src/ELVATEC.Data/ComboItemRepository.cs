using System.Data.Entity;
using System.Linq.Expressions;
using telnorix.EntityBase;
using PostSharp.Aspects;

namespace ELVATEC.Data
{
    /// <summary>
    /// Repository for ComboItem
    /// </summary>
    [Log]
    public class ComboItemRepository : GenericRepository<ComboItem>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboItemRepository" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public ComboItemRepository(Entities context)
            : base(context)
        {
        }

        #endregion Constructors
    }

}
