/*
 * Keeps one user's option values in memory and stores them in the option tables, resolving a fresh
 * unit of work for each operation. The constructor caches every system option type. Load must run
 * before Save or IsDataChanged, which throw otherwise. Load reads the user's stored options and
 * inserts a default row for each option type the user lacks, so afterwards every cached type has
 * an entry. Save writes back only the options flagged dirty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ELVATEC.Base.Interfaces;
using ELVATEC.Data;
using ELVATEC.Base.Enums;
using telnorix.Base;
using Unity;

namespace ELVATEC.BL.UserOptionsConfig {
	public partial class UserOptions : IUserOptions {

		private int _userID;
		private Dictionary<OptionTypes, Option> _options;
		private Dictionary<OptionTypes, SysOptionType> _optionTypes;

		private void InitUserID(int userID, bool admin, bool externalUser)
		{
			// Admin IDs are negated to form the stored key, so user 5 loading as admin reads and
			// writes rows with user ID -5.
			_userID = userID * (admin ? -1 : 1);
		}
		
		private Option CreateNewDefaultOption(SysOptionType sysOption) 
		{	
			Option option = new Option() {
				opt_option_id = sysOption.sot_key,
				opt_user_id = _userID,
				opt_option_value = sysOption.sot_defval
			};
			return option;
		}

		public UserOptions()
		{	
			using (var unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
			{
				_optionTypes = unitOfWork.SysOptionTypeRepository.Items.ToDictionary(x => (OptionTypes)x.sot_key);
			}
		}

        public void Load(int userID, bool admin = false, bool externalUser = false)
		{
			InitUserID(userID, admin, externalUser);
			using (var unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
			{
				_options = unitOfWork.OptionRepository
									 .Get(x => x.opt_user_id == _userID)
									 .AsEnumerable()
									 .Distinct(new OptionsComparer())
									 .ToDictionary(x => (OptionTypes)x.opt_option_id);
				// Each type without a stored row gets that type's default value, which is inserted
				// and added to the map; the unit of work is saved only when at least one row was
				// added.
				IEnumerable<OptionTypes> list = _optionTypes.Keys.Except(_options.Keys);
				if (list.Count() > 0)
				{
					foreach (var item in list)
					{
						SysOptionType op = _optionTypes[item];
						Option newOp = CreateNewDefaultOption(op);
						unitOfWork.OptionRepository.Insert(newOp);
						_options.Add(item, newOp);
					}
					unitOfWork.Save();
				}
			}
		}

        public void Save()
		{
			if (_options == null) throw new InvalidOperationException("User options was not created or initialized. Must call [Create] or [Load] first");
			using (var unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
			{
				foreach (Option op in _options.Values)
				{
					if (op.IsDirty)
						unitOfWork.OptionRepository.Update(op);
				}
				unitOfWork.Save();
			}
		}

		public bool IsDataChanged()
		{
			if (_options == null) throw new InvalidOperationException("User options was not created or initialized. Must call [Create] or [Load] first");
			foreach (Option op in _options.Values)
			{
				if (op.IsDirty) return true;
			}
			return false;
		}
	}
}
