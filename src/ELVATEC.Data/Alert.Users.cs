/*
 * Gives the partial Alert class three virtual properties, each a plain get and set over one field:
 * a combo item and two users.
 */
namespace ELVATEC.Data
{
	public partial class Alert : global::telnorix.EntityBase.Interfaces.IDetectChangesEntity
	{
		public virtual global::ELVATEC.Data.ComboItem sys_combo_items2
		{
			get 
			{ 
				return comboItemValue;
			}
			set 
			{
				comboItemValue = value; 
			}	
		}
		public virtual global::ELVATEC.Data.User t_users
		{
			get 
			{ 
				return creator;
			}
			set 
			{
				creator = value; 
			}	
		}
		/// <summary>
		/// Reads and writes assignee, while t_users holds creator, so the two User properties are
		/// not interchangeable.
		/// </summary>
		public virtual global::ELVATEC.Data.User t_users1
		{
			get 
			{ 
				return assignee;
			}
			set 
			{
				assignee = value; 
			}	
		}
	} /* end: class 'Alert' */
} /* end: Namespace: 'ELVATEC.Data' */
