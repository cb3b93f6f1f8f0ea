/*
 * Data-access repository for PMVStatus entities, adding nothing to the generic base.
 */
namespace ELVATEC.Data
{
    public class PMVStatusRepository : GenericRepository<PMVStatus>
    {
        public PMVStatusRepository(Entities context) : base(context) { }
    }
}
