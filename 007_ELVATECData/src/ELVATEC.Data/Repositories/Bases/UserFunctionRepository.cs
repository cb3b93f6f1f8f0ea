using ELVATEC.Base.Model;
using ELVATEC.Base.IRepository;
using ELVATEC.Base.IService;
using ELVATEC.Base.IUnitOfWork;
using ELVATEC.Base;

namespace ELVATEC.Data
{
    internal class UserFunctionRepository : GenericRepository<UserFunction>
    {

        public UserFunctionRepository(Entities context) : base(context)
        {
        }
    }
}
