/*
 * Handles user logon, logoff and session checks for the web GUI, keeping the logged-in user as an
 * object in the web session under one key that CurrentUser reads back on each access. Logon first
 * checks an availability value in system config. For local logins it then validates the password
 * against the stored user, registers a session, stores the user and marks the GUI session logged
 * on, and undoes all of this for non-administrators when a second config value is nonzero.
 * CheckSession refreshes the stored session or shows a warning whose OK button leads through
 * EndSession to LogOff, which writes a diary entry, closes open modules, clears session state and
 * redirects to the login page. DecryptData fills two date fields that CheckLicense then passes to
 * LicenseHelper.
 */
using System;
using System.Linq;
using Gizmox.WebGUI.Forms;
using Unity;
using Gurock.SmartInspect;
using ELVATEC.Base;
using ELVATEC.Base.Enums;
using ELVATEC.Data;
using ELVATEC.Base.Interfaces;
using ELVATEC.Base.Helpers;
using ELVATEC.BL.Helpers;
using telnorix.WebGUI.Common;
using telnorix.Base;
using telnorix.WebGUI.UIPanel;
using System.Management;
using PostSharp.Aspects;

namespace ELVATEC.BL
{
    public class LogonHandler : ILogonHandler
    {

        /// <summary>
        /// Written by DecryptData and read by CheckLicense, so DecryptData must run first; a failed
        /// parse leaves DateTime.MinValue here.
        /// </summary>
        private DateTime _decReleaseDateAsDateTime;
        private DateTime _decActivationDateAsDateTime;

        public LogonHandler()
        {
        }

        public IUser CurrentUser
        {
           [Offload]
            get
            {
                // Read from the web session on every access rather than cached, so it returns null
                // before logon and after LogOff or a rejected Logon clears the key.
                return (IUser)telnorix.WebGUI.Common.VWGHelper.GetSessionObject(KeysHelper.USER_SESSION_KEY);
            }
        }

        public IUser RefreshCurrentUserData(object userData)
        {
           
            User currentUser;

            // Only a Data.User replaces the stored user; any other value, including null, leaves
            // the session untouched and the existing user (possibly null) is returned.
            if (userData as Data.User != null)
            {
                currentUser = new User(userData as Data.User);
                telnorix.WebGUI.Common.VWGHelper.SetSessionObject(KeysHelper.USER_SESSION_KEY, currentUser);
            }
            return this.CurrentUser;
        }

        public void LogOff(int diaryRowTypes)
        {
            // Runs while CurrentUser is still set, because the session key is cleared only further
            // down.
            if (this.CurrentUser != null)
                Session.DeleteCurrentSession(this.CurrentUser.UserID);

            string login_page = string.Empty;
            login_page = string.Format("{0}login.htm", "elvatec");
            if (this.CurrentUser != null)
            {
                string diaryRowText = string.Empty;
                // 20030 is the value EndSession passes, so an expired session gets the
                // expired-session wording and any other row type gets the logout wording.
                if (diaryRowTypes == 20030)
                    diaryRowText = string.Format("Sessione scaduta per l'utente {0} (login: {1})", CurrentUser.UserRealName,
                    CurrentUser.Username);
                else
                    diaryRowText = string.Format("Logout dell'utente {0} (login: {1})", CurrentUser.UserRealName,
                   CurrentUser.Username);
                Diary.WriteDiaryLog(diaryRowTypes, DateTime.Now, this.CurrentUser.UserID, null, null, null, diaryRowText);
            }
            // Closes the active module of every BasicWorkplace on the active form before the
            // session is torn down.
            foreach (object c in ((Gizmox.WebGUI.Common.Interfaces.IControl)VWGContext.Current.ActiveForm).Controls)
            {
                BasicWorkplace m = c as BasicWorkplace;
                if (m != null && m.ActiveModule!=null)
                {
                    m.ActiveModule.CloseModule();
                }
            }
            // Clearing the key, abandoning the HTTP session and terminating the context must
            // follow the diary write above, which still reads CurrentUser.
            telnorix.WebGUI.Common.VWGHelper.SetSessionObject(KeysHelper.USER_SESSION_KEY, null);
            VWGContext.Current.Session.IsLoggedOn = false;
            VWGContext.Current.HttpContext.Session.Abandon();
            VWGContext.Current.Terminate(true);
            // The page name becomes "elvateclogin.htm", appended to the base URL.
            VWGContext.Current.Redirect(string.Concat(DirPathHelper.GetBaseURL(), login_page));
        }

        public void CheckSession()
        {
            int validSessionsNumber;
            // CheckSession dereferences CurrentUser without a null check, so it needs a logged-on
            // user.
            validSessionsNumber = Session.GetValidSessionsNumber(CurrentUser.UserID);
            if (validSessionsNumber > 0)
            {
                Session.Update(CurrentUser.UserID);
            }
            else
            {
                // EndSession is passed as the dialog's close handler, so logging off waits for the
                // user to confirm the message.
                NotificationHelper.ShowWarning("La sessione è scaduta; è necessario effettuare il login.", EndSession, "Sessione scaduta", MessageBoxButtons.OK);
            }
        }

        protected virtual void EndSession(object sender, EventArgs e)
        {
            // The sender is the message form, and only its OK result leads to LogOff with the
            // expired-session row type.
            Form frm = (Form)sender;
            if (frm.DialogResult == DialogResult.OK)
            {
                LogOff(20030);
            }
        }


        private bool ApplicationStatusOK()
        {
            bool result = false;
            int appIsAvailable = 0;

            using (UnitOfWork context = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                // A config value of 0 means available; a null value converts to 0, and non-numeric
                // text throws.
                appIsAvailable = Convert.ToInt32(context.SystemConfigRepository.GetByID(1).cfg_value);
            }

            if (appIsAvailable != 0)
            {
                string app_error = Resources.mod_msg_LOGONAppError;
                // The user id is passed only when someone is already logged on; otherwise the
                // diary row has no user.
                Diary.WriteDiaryLog(KeysHelper.DIARY_ROW_TYPE_20020, DateTime.Now,
                    this.CurrentUser != null ? (int?)this.CurrentUser.UserID : null, null, null, null, app_error);
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }

        public LogonERRORCODES Logon(string userName, string password, LoginTypes loginType, out string logonErrorMSG)
        {
            LogonERRORCODES result = LogonERRORCODES.GENERIC_ERROR;

            User currentUser = null;
            // Unavailability returns isNotAvailable before any user lookup or session change.
            if (!ApplicationStatusOK())
            {
                logonErrorMSG = Resources.Application_Error;
                result = LogonERRORCODES.isNotAvailable;
            }
            else
            {
                string log_info = string.Empty;
                string loginSucceededString = string.Empty;

                // Throws on a null userName; lowercasing here matches the ToLower in the query, so
                // logins compare case-insensitively.
                userName = userName.ToLower().Trim();

                using (Entities dbContext = new Entities())
                {
                    // Only the Local type looks users up; any other type leaves currentUser null
                    // and ends in GENERIC_ERROR with an empty message.
                    if (loginType==LoginTypes.Local)
                    {
                        // Takes the first non-deleted user with a matching login, and the stored
                        // password value is checked against the typed one.
                        var dbEntityUser = dbContext.Users.Where(u => u.usr_login.ToLower() == userName
                            && u.usr_is_deleted == 0).FirstOrDefault();
                        if (dbEntityUser != null
                            && PasswordHelper.Validate(dbEntityUser.usr_password, password)
                            )
                        {
                            SiAuto.Main.LogDebug(@"Password validated");
                            currentUser = new User(dbEntityUser);
                        }
                        if (currentUser == null)
                            log_info = Resources.Form_login_invalid_data_form_l;
                        else
                        {
                            loginSucceededString = string.Format(Resources.Login_from_0_login_page, currentUser.UserRealName, currentUser.Username);
                        }
                    }
                }
                int appTestEnv = 0;

                using (UnitOfWork context = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    // Read on every attempt, even when the credentials failed; only a nonzero
                    // value affects the outcome below.
                    appTestEnv = Convert.ToInt32(context.SystemConfigRepository.GetByID(54).cfg_value);
                }

                if (currentUser != null)
                {
                    Session.Set(currentUser);
                    // AccessType is set to Local regardless of the loginType argument.
                    currentUser.AccessType = ELVATEC.Base.Enums.LoginTypes.Local.ToString();

                    telnorix.WebGUI.Common.VWGHelper.SetSessionObject(KeysHelper.USER_SESSION_KEY, currentUser);

                    VWGContext.Current.Session.IsLoggedOn = true;

                    // For example, a user with a non-administrator role and appTestEnv equal to 1
                    // is logged on and then rolled back, getting GENERIC_ERROR and the
                    // database-check message.
                    if ((currentUser.Role != RoleTypes.Administrator) && (appTestEnv != 0))
                    {
                        logonErrorMSG = String.Format(Resources._0_database_needs_to_be_checke, AppNameDefinition.AppName, currentUser.UserEmail);
                        string app_error = Resources.Application_is_not_accessible_;
                        // this.CurrentUser is non-null here because the user was stored in the
                        // session above.
                        Diary.WriteDiaryLog(KeysHelper.DIARY_ROW_TYPE_20020, DateTime.Now,
                           this.CurrentUser.UserID, null, null, null, app_error);
                        // Reverses the three logon steps above: database session, session key and
                        // IsLoggedOn flag.
                        Session.DeleteCurrentSession(currentUser.UserID);
                        telnorix.WebGUI.Common.VWGHelper.SetSessionObject(KeysHelper.USER_SESSION_KEY, null);
                        VWGContext.Current.Session.IsLoggedOn = false;
                        result = LogonERRORCODES.GENERIC_ERROR;
                    }
                    else
                    {
                        logonErrorMSG = string.Empty;
                        Diary.WriteDiaryLog(KeysHelper.DIARY_ROW_TYPE_20000, DateTime.Now,
                            this.CurrentUser.UserID, null, null, null, loginSucceededString);
                        result = LogonERRORCODES.OK;
                    }
                }
                else
                {
                    logonErrorMSG = log_info;
                    Diary.WriteDiaryLog(KeysHelper.DIARY_ROW_TYPE_20020, DateTime.Now,
                           null, null, null, null, log_info);
                    result = LogonERRORCODES.GENERIC_ERROR;
                }
            }
            return result;
        }

        private KeysHelper.ERRORCODES CheckLicense(UnitOfWork context, out string LHErrorMessage)
        {
            LHErrorMessage = String.Empty;
            KeysHelper.ERRORCODES licenseResult = KeysHelper.ERRORCODES.OK;

            // A decrypt failure returns at once, with its code cast to the license error enum and
            // its description as the message.
            ELVATEC.Base.Helpers.CryptHelper.ERRORCODES result = DecryptData(context);
            if (result != CryptHelper.ERRORCODES.OK)
            {
                LHErrorMessage = result.GetDescription();
                return (KeysHelper.ERRORCODES)result;
            }

            string code_release_number = context.SystemConfigRepository.GetByID(10010).cfg_value;
            string code_user_activation_number = context.SystemConfigRepository.GetByID(10001).cfg_value;
            string code_license_number = context.SystemConfigRepository.GetByID(10000).cfg_value;

            LicenseHelper licenseHelper = new LicenseHelper(AppNameDefinition.AppCode, code_license_number,
                code_release_number,
                _decReleaseDateAsDateTime, code_user_activation_number, _decActivationDateAsDateTime, null);

            licenseResult = licenseHelper.CheckLicense();

            if (licenseResult != KeysHelper.ERRORCODES.OK)
            {
                LHErrorMessage = licenseHelper.errorString;
            }
            else
            {
                // The activation expiry is checked only when the license itself passed and
                // activation is required.
                if (licenseHelper.licenseActivationStatus == KeysHelper.ACTIVATIONSTATUS.REQUIRED)
                {
                    if (licenseHelper.activationExpiry != null)
                    {
                        var daysleft = licenseHelper.activationExpiry.Value.Subtract(DateTime.Now) ;
                        // TimeSpan.Days truncates, so 1.5 days left gives 1 and passes, while 0.9
                        // days or any past expiry gives 0 or less and fails.
                        int days=daysleft.Days;
                        if (days < 1)
                        {
                            licenseResult = KeysHelper.ERRORCODES.WRONG_ACTIVATION_RESPONSE;
                        }
                    }
                }
            }

            return licenseResult;
        }


        private CryptHelper.ERRORCODES DecryptData(UnitOfWork context)
        {
            String _encryptedDataRelTime = context.SystemConfigRepository.GetByID(10051).cfg_value;

            String _encryptedDataActTime = context.SystemConfigRepository.GetByID(10002).cfg_value;

            String _decReleaseDataAsString = null;
            String _decActivationDataAsString = null;
            CryptHelper.ERRORCODES result = CryptHelper.ERRORCODES.OK;
            using (CryptHelper cryptHelper = new CryptHelper(DirPathHelper.GetCryptKeysLibPath()))
            {
                // Each step runs only if the previous one returned OK, so the first failing code
                // is the one returned.
                result = cryptHelper.Initialize();

                if (result == CryptHelper.ERRORCODES.OK)
                {
                    result = cryptHelper.Decrypt(_encryptedDataRelTime, CryptKeyString.GetValue(), ref _decReleaseDataAsString, 0);
                    // The parse result is not checked, so text that is not a date leaves the field
                    // at DateTime.MinValue while result stays OK.
                    DateTime.TryParse(_decReleaseDataAsString, out _decReleaseDateAsDateTime);
                }

                if (result == CryptHelper.ERRORCODES.OK)
                {
                    result = cryptHelper.Decrypt(_encryptedDataActTime, CryptKeyString.GetValue(), ref _decActivationDataAsString, 0);
                    DateTime.TryParse(_decActivationDataAsString, out _decActivationDateAsDateTime);
                }
            }
            return result;
        }

    }

}
