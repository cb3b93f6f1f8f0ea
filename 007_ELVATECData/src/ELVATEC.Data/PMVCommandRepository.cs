using telnorix.EntityBase.Linq;
using ELVATEC.Base.IEntityBase;

namespace ELVATEC.Data {
	public class PMVCommandRepository : GenericRepository<PMVCommand> {
		public PMVCommandRepository(Entities context)
			: base(context) {
		}
	}
}
