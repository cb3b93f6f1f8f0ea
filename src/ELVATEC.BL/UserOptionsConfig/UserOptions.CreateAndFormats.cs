/*
 * Builds a user's option records and exposes those options as typed properties. Create first calls
 * InitUserID, then inserts one new default option for each system option type in a single unit of
 * work. Each property carries a FieldOption key and reads or writes through its own numbered
 * helper pair, from 1 to 11. AccLocalNumberFormat_Typed has no slot of its own: it reads the
 * AccLocalNumberFormat string and parses it into an enum.
 */
using ELVATEC.Base.Interfaces;
using ELVATEC.Data;
using System;
using Unity;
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

            // The unit of work comes from the Unity container, and the using block disposes it
            // even if an insert or the save throws.
            using (var uofw = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                var SysOptionTypes = uofw.SysOptionTypeRepository.Items;
                // One option is inserted per row in the system option type repository, so ten
                // types give ten new options for this user.
                foreach (var SysOptionType in SysOptionTypes)
                {
                    var option = CreateNewDefaultOption(SysOptionType);
                    uofw.OptionRepository.Insert(option);
                }
                // Save is called once, after the loop, so all the inserts are written together.
                uofw.Save();
            }

        }
        #endregion
        #region Properties
        /// <summary>
        /// This key is the same one AccLocalNumberFormat uses, because both properties stand for
        /// the same stored value.
        /// </summary>
        [FieldOption("SW_AccLocalNumberFormat")]
        public LocalNumberFormats AccLocalNumberFormat_Typed
        {
            // The value is parsed again on each read. There is no setter, so changes must go
            // through AccLocalNumberFormat.
            get { return Enum<LocalNumberFormats>.ParseSafe(AccLocalNumberFormat); }
        }

        [FieldOption("SW_AccNumItemToDisplay")]
        public int AccNumItemToDisplay
        {
            // Each numbered helper serves only its own property, so a new option needs an unused
            // number.
            get { return GetIntOptionValue1(); }
            set { SetIntOptionValue1(value); }
        }

        [FieldOption("SW_AccMsgMultipartFormat")]
        public string AccMsgMultipartFormat
        {
            get { return GetStringOptionValue2(); }
            set { SetStringOptionValue2(value); }
        }
        [FieldOption("SW_AccShowPrevPaneHeader")]
        public int AccShowPrevPaneHeader
        {
            get { return GetIntOptionValue3(); }
            set { SetIntOptionValue3(value); }
        }
        
        [FieldOption("SW_AccLocalDateFormat")]
        public string AccLocalDateFormat
        {
            get { return GetStringOptionValue4(); }
            set { SetStringOptionValue4(value); }
        }

        [FieldOption("SW_AccLocalNumberFormat")]
        public string AccLocalNumberFormat
        {
            get { return GetStringOptionValue5(); }
            set { SetStringOptionValue5(value); }
        }

        [FieldOption("SW_AccLocalFirstWeekDay")]
        public int AccLocalFirstWeekDay
        {
            get { return GetIntOptionValue6(); }
            set { SetIntOptionValue6(value); }
        }

        [FieldOption("SW_AccSendFullHeaders")]
        public int AccSendFullHeaders
        {
            get { return GetIntOptionValue7(); }
            set { SetIntOptionValue7(value); }
        }

        [FieldOption("SW_AccShowTips")]
        public int AccShowTips
        {
            get { return GetIntOptionValue8(); }
            set { SetIntOptionValue8(value); }
        }

        [FieldOption("SW_AccLastTip")]
        public int AccLastTip
        {
            get { return GetIntOptionValue9(); }
            set { SetIntOptionValue9(value); }
        }

#region MenuOptions
        [FieldOption("MOP_Gener")]
        public int AccViewTabDoGener
        {
            get { return GetIntOptionValue10(); }
            set { SetIntOptionValue10(value); }
        }

        [FieldOption("MOP_Admin")]
        public int AccViewTabDoAdmin
        {
            get { return GetIntOptionValue11(); }
            set { SetIntOptionValue11(value); }
        }
        #endregion
        #endregion
    }
}
