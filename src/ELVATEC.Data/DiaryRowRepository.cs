/*
 * Declares a DiaryRow repository with no members of its own, built over an Entities context the
 * caller supplies.
 */
using ELVATEC.Base;

namespace ELVATEC.Data
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;

    public class DiaryRowRepository : GenericRepository<DiaryRow>
    {

        public DiaryRowRepository(Entities context) : base(context)
        {
        }
    }
}
