/*
 * A UserFunction repository that only forwards its Entities context to the base constructor.
 */
using ELVATEC.Base;

namespace ELVATEC.Data
{
    public class UserFunctionRepository : GenericRepository<UserFunction>
    {

        public UserFunctionRepository(Entities context) : base(context)
        {
        }
    }
}
