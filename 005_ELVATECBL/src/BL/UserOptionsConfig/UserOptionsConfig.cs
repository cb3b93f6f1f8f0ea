using ELVATEC.Base.Interfaces;
using ELVATEC.Data;
using System;
using Microsoft.Practices.Unity;
using telnorix.Base;
using ELVATEC.Base.Enums;


namespace ELVATEC.BL.UserOptionsConfig
{
    public partial class UserOptions : IUserOptions
    {
        #region Methods
        public void Create(int userID, bool admin = false,bool externalUser=true)
        {

            InitUserID(userID,admin, externalUser);

            using (var uofw = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                var SysOptionTypes = uofw.SysOptionTypeRepository.Items;
                foreach (var SysOptionType in SysOptionTypes)
                {
                    var option = CreateNewDefaultOption(SysOptionType);
                    uofw.OptionRepository.Insert(option);
                }
                uofw.Save();
            }

        }
        #endregion
        #region Properties
        [FieldOption("SW_AccLocalNumberFormat")]
        public LocalNumberFormats AccLocalNumberFormat_Typed
        {
            get { return Enum<LocalNumberFormats>.ParseSafe(AccLocalNumberFormat); }
        }

        [FieldOption("SW_AccNumItemToDisplay")]
        public int AccNumItemToDisplay
        {
            get { return LocalOptionsCollection.GetLocalOption<int>(); }
            set { LocalOptionsCollection.SetLocalOption(value); }
        }

        [FieldOption("SW_AccMsgMultipartFormat")]
        public string AccMsgMultipartFormat
        {
            get { return LocalOptionsCollection.GetLocalOption<string>(); }
            set { LocalOptionsCollection.SetLocalOption(value); }
        }
        [FieldOption("SW_AccShowPrevPaneHeader")]
        public int AccShowPrevPaneHeader
        {
            get { return LocalOptionsCollection.GetLocalOption<int>(); }
            set { LocalOptionsCollection.SetLocalOption(value); }
        }
        
        [FieldOption("SW_AccLocalDateFormat")]
        public string AccLocalDateFormat
        {
            get { return LocalOptionsCollection.GetLocalOption<string>(); }
            set { LocalOptionsCollection.SetLocalOption(value);  }
        }

        [FieldOption("SW_AccLocalNumberFormat")]
        public string AccLocalNumberFormat
        {
            get { return LocalOptionsCollection.GetLocalOption<string>(); }
            set { LocalOptionsCollection.SetLocalOption(value); }
        }

        [FieldOption("SW_AccLocalFirstWeekDay")]
        public int AccLocalFirstWeekDay
        {
            get { return LocalOptionsCollection.GetLocalOption<int>(); }
            set { LocalOptionsCollection.SetLocalOption(value); }
        }

        [FieldOption("SW_AccSendFullHeaders")]
        public int AccSendFullHeaders
        {
            get { return LocalOptionsCollection.GetLocalOption<int>(); }
            set { LocalOptionsCollection.SetLocalOption(value); }
        }

        [FieldOption("SW_AccShowTips")]
        public int AccShowTips
        {
            get { return LocalOptionsCollection.GetLocalOption<int>(); }
            set { LocalOptionsCollection.SetLocalOption(value); }
        }

        [FieldOption("SW_AccLastTip")]
        public int AccLastTip
        {
            get { return LocalOptionsCollection.GetLocalOption<int>(); }
            set { LocalOptionsCollection.SetLocalOption(value); }
        }

#region MenuOptions
        [FieldOption("MOP_Gener")]
        public int AccViewTabDoGener
        {
            get { return LocalOptionsCollection.GetLocalOption<int>(); }
            set { LocalOptionsCollection.SetLocalOption(value); }
        }

        [FieldOption("MOP_Admin")]
        public int AccViewTabDoAdmin
        {
            get { return LocalOptionsCollection.GetLocalOption<int>(); }
            set { LocalOptionsCollection.SetLocalOption(value); }
        }
        #endregion
        #endregion
    }
}
