using telnorix.EntityBase.Linq;
using ELVATEC.Base.IEntityBase;

namespace ELVATEC.Data {
	public class SystemPPCFunctionRepository : GenericRepository<SystemPPCFunction> {
		public SystemPPCFunctionRepository(Entities context)
			: base(context) {
		}
	}
}
