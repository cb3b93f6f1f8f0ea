
/*
 * Typed repository for SystemPPCFunction; it only hands the Entities context to its generic base.
 */
namespace ELVATEC.Data {
	public class SystemPPCFunctionRepository : GenericRepository<SystemPPCFunction> {
		public SystemPPCFunctionRepository(Entities context)
			: base(context) {
		}
	}
}
