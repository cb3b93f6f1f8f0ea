/*
 * Gives TaskDetail entities a repository that only hands its Entities context to GenericRepository
 * and adds no members.
 */
namespace ELVATEC.Data 
{
using System.Data.Entity;

using telnorix.EntityBase;
using EntityState = System.Data.Entity.EntityState;
using ELVATEC.Base;
using System.Xml.Serialization;

public class TaskDetailRepository : GenericRepository<TaskDetail>
{
	public TaskDetailRepository(Entities context)
		: base(context)
	{
	}
}
}
