/*
 * Gives data access to MenuItem entities through the shared generic repository, set so that
 * queries load them without change tracking.
 */
using PostSharp;
using PostSharp.Aspects;
using PostSharp.Aspects.Advices;
using PostSharp.Extensibility;
using PostSharp.Aspects.Dependencies;

using LinqKit;

using telnorix.Base;

namespace ELVATEC.Data
{
    public class MenuItemRepository : GenericRepository<MenuItem>
    {
        public MenuItemRepository(Entities context)
            : base(context)
        {
            // With NoTracking, loaded entities stay detached from the context, so edits to them
            // are not saved unless they are attached again.
            this.ObjectSet.MergeOption = System.Data.Entity.Core.Objects.MergeOption.NoTracking;
        }

    }

}
