/*
 * The logon screen for the application. The constructor builds the controls, uses the background
 * image or falls back to a border, pre-fills the login id from the "emailaddress" request argument
 * and applies localized texts. When an app setting enables it, a language combo lists the
 * application languages, and picking one stores it in a cookie, switches the culture and reapplies
 * the texts. Enter in the login field moves to the password; Enter there or the button runs
 * TryLogin through the handler resolved on Load, and failures show in a gold error strip.
 */
namespace ELVATEC.Modules
{
    using global::System;
    using global::System.Configuration;
    using global::System.Globalization;
    using global::System.Reflection;
    using global::Gizmox.WebGUI.Common;
    using global::Gizmox.WebGUI.Common.Interfaces;
    using global::Gizmox.WebGUI.Common.Resources;
    using global::Gizmox.WebGUI.Forms;
    using global::ELVATEC.Base.Common;
    using global::ELVATEC.Base.Enums;
    using global::ELVATEC.BL;
    using global::ELVATEC.Controls;
    using global::System.Reflection;
    using Gizmox.WebGUI.Forms.Util;
    using telnorix.WebGUI.Common;
    using telnorix.Base;
    using Unity;

    /// <summary>
    /// Summary description for LogonModule.
    /// </summary>
    public partial class LogonModule : global::telnorix.WebGUI.UIPanel.AppModule
    {
        /// <summary>
        /// Assigned only in LogonModule_Load from the Unity container, so TryLogin relies on Load
        /// having run first.
        /// </summary>
        private LogonHandler _logonHandler;

        public LogonModule()
        {
            Context.CurrentUICulture = Gizmox.WebGUI.Forms.VWGContext.Current.CurrentUICulture;

            InitializeComponent();

            ImageResourceHandle imgBanner = new ImageResourceHandle("Logo.login_background.gif");
            // A zero height or width counts as no image, and the main panel gets a one-pixel
            // single border instead.
            if (imgBanner.Height != 0 && imgBanner.Width != 0)
            {
                backGroundIMG.Image = imgBanner;
            }
            else
            {
                pnlMain.BorderStyle = BorderStyle.FixedSingle;
                pnlMain.BorderWidth = 1;
            }
            
            pbxHide.Image = new ImageResourceHandle("Common.close.gif");

            string email = VWGContext.Current.Arguments["emailaddress"];
            // When the argument is absent, the login field is set to an empty string.
            if (email != null)
            {
                SetUserName(email.ToString());
            }
            else
            {
                SetUserName(string.Empty);
            }

            // Localization runs only at run time, not in the designer.
            if (!DesignMode)
            {
                ApplyUICulture();
            }


        }

        void SetUserName(string userName)
        {
            txtLoginId.Text = userName;
        }

        
        public void ApplyUICulture(){
            CultureHelper.ApplyUICulture(this);
            SetupLanguageSelection();
            string contactMsg = Resources.Inserire_la_propria_username_e;
            rtbCopyright.Html = string.Format("<div style=\"font-family:{0}; font-size:11px;padding:1px;\">{1}</div>", Font.FontFamily.Name, contactMsg);
        }

        void SetupLanguageSelection()
        {
            int showLanguagesDropDown = 0;

            // A missing or non-numeric setting counts as 0; only 1 makes the label and combo
            // visible.
            if (!Int32.TryParse(ConfigurationManager.AppSettings["ShowLanguageSelectionOnLogin"], out showLanguagesDropDown))
            {
                showLanguagesDropDown = 0;
            }

            lblLanguage.Visible = showLanguagesDropDown == 1;
            comboLanguage.Visible = showLanguagesDropDown == 1;

            // The early return checks only for 0, so any other value (for example 2) hides the
            // controls but still rebuilds the list.
            if (showLanguagesDropDown == 0)
            {
                return;
            }
            // Keeps the previous selection unless a listed culture matches the current one, in
            // which case that index is used.
            int indexSelected = comboLanguage.SelectedIndex;
            comboLanguage.Items.Clear();
            for (int index = 0; index < CultureHelper.ApplicationLanguages.Count; index++)
            {
                try
                {
                    // An entry that cannot become a CultureInfo throws and is skipped by the empty
                    // catch.
                    CultureInfo culture = new CultureInfo( CultureHelper.ApplicationLanguages[ index ] );
                    if( culture.Name == CultureHelper.CurrentCulture.Name )
                    {
                        indexSelected = index;
                    }
                    var langName = culture.NativeName;
                    // Only en, it, fr and de get labels from resources; every other culture shows
                    // its NativeName.
                    if( culture.Name.ToLower() == "en" )
                    {
                        langName = Resources.Eng;
                    }
                    else if( culture.Name.ToLower() == "it" )
                    {
                        langName = Resources.It;
                    }
                    else if( culture.Name.ToLower() == "fr" )
                    {
                        langName = Resources.Fr;
                    }
                    else if( culture.Name.ToLower() == "de" )
                    {
                        langName = Resources.Deu;
                    }
                    comboLanguage.Items.Add( new telnorix.Application.LanguageOption( CultureHelper.ApplicationLanguages[ index ],langName ) );
                }
                catch { }
            }
            comboLanguage.SelectedIndex = indexSelected;
        }

        private void comboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboLanguage.SelectedItem == null)
            {
                return;
            }
            // Nothing happens when the chosen culture already matches the current UI culture.
            string currentLang = VWGContext.Current.CurrentUICulture.Name;
            var selectedValue = ( (telnorix.Application.LanguageOption)comboLanguage.SelectedItem ).Culture.Name;
            if (currentLang != selectedValue)
            {
                // The cookie keeps the choice; the culture is set and initialized before
                // ApplyUICulture so the texts are reloaded in the new language.
                VWGHelper.SetCookiesParameter( "USER_CULTURE", selectedValue );
                CultureHelper.CurrentCulture = ( (telnorix.Application.LanguageOption)comboLanguage.SelectedItem ).Culture;
                CultureHelper.InitApplicationCulture();

                ApplyUICulture();
            }
        }

        private void txtLoginId_EnterKeyDown(object objSender, KeyEventArgs objArgs)
        {
            txtPassword.Focus();
        }
        
        private void txtPassword_EnterKeyDown(object objSender, KeyEventArgs objArgs)
        {
            TryLogin();
        }
        
        private void btnLogin_Click(object sender, EventArgs e)
        {
          TryLogin();  
        }
        
        private void TryLogin()
        {
            // Clearing first lets the last line hide the strip after a successful logon.
            lblError.Text = string.Empty;
            LogonERRORCODES result = default(LogonERRORCODES);
            string errMsg = string.Empty;
            // default(LoginTypes) passes the enum's zero value.
            result = _logonHandler.Logon(txtLoginId.Text, txtPassword.Text, default(LoginTypes), out errMsg);
            switch (result)
            {
                // An expired password is handled like success here: no message and no focus
                // change.
                case LogonERRORCODES.ExpiredPwd:
                case LogonERRORCODES.Authenticated:
                    break;

                default:
                    lblError.Text = errMsg;
                    txtLoginId.Focus();
                    break;
            }
            // A failure whose errMsg is empty leaves the strip hidden.
            pnlError.Visible = !string.IsNullOrEmpty(lblError.Text);
        }

        private void LogonModule_Load(object sender, EventArgs e)
        {
            _logonHandler = UnityHelper.Container.Resolve<LogonHandler>();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Hides the strip only; lblError keeps its text until the next TryLogin.
            pnlError.Visible = false;
        }
    }
}
