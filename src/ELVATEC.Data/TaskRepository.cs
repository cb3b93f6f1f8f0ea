/*
 * Repository for Task entities; reads and writes come unchanged from GenericRepository.
 */
namespace ELVATEC.Data {
	public class TaskRepository : GenericRepository<Task> {
		public TaskRepository(Entities context)
			: base(context) {
		}
	}
}
