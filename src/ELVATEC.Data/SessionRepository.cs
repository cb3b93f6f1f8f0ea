
/*
 * Typed repository for Session; it only hands the Entities context to its generic base.
 */
namespace ELVATEC.Data {
	public class SessionRepository : GenericRepository<Session> {
		public SessionRepository(Entities context)
			: base(context) {
		}
	}
}
