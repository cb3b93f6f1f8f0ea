using Gurock.SmartInspect;
using Unity;
using ELVATEC.BL;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Modules;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using telnorix.Base;
using telnorix.WebGUI.Common;
using telnorix.WebGUI.UIPanel;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Forms.Authentication;
using telnorix.Application.Interfaces;
using ELVATEC.Web.Common;

namespace ELVATEC.Web.Applications
{
    public class Login : LogonForm
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.logonWorkplace = new BasicWorkplace();
            this.SuspendLayout();
            // 
            // logonWorkplace
            // 
            this.logonWorkplace.AutoValidate = Gizmox.WebGUI.Forms.AutoValidate.EnableAllowFocusChange;
            this.logonWorkplace.Location = new System.Drawing.Point(32, 43);
            this.logonWorkplace.Name = "logonWorkplace";
            this.logonWorkplace.Size = new System.Drawing.Size(688, 525);
            this.logonWorkplace.TabIndex = 0;
            // 
            // Login
            // 
            this.Controls.Add(this.logonWorkplace);
            this.Size = new System.Drawing.Size(771, 622);
            this.Tag = "{0} Login";
            this.Text = "Login";
            this.Load += new System.EventHandler(this.Login_Load);
            this.ResumeLayout(false);
        }


        #region variables

        private BasicWorkplace logonWorkplace;
        #endregion


        #region constructor

        /// <summary>
        /// 
        /// </summary>
        public Login()
        {
            if (base.DesignMode == false)
            {
                string cookiesValueCulture = VWGHelper.GetCookiesParameter("USER_CULTURE");
                string cookiesValueTheme = VWGHelper.GetCookiesParameter("USER_THEME");
                if (string.IsNullOrEmpty(cookiesValueCulture) == false)
                {
                    try
                    {
                        CultureHelper.CurrentCulture = new System.Globalization.CultureInfo(cookiesValueCulture);
                        CultureHelper.InitApplicationCulture();
                    }
                    catch (ArgumentException)
                    {
                        CultureHelper.InitApplicationCultureForBrowser(this.Context);
                    }
                }

                else
                {
                    string _cultureName = System.Configuration.ConfigurationManager.AppSettings["ApplicationCulture"];
                    bool _useBrowserCulture = false;

                    if (CultureHelper.ApplicationLanguages.FirstOrDefault(s => s.Equals(_cultureName, StringComparison.InvariantCultureIgnoreCase)) == null)
                    {
                        _useBrowserCulture = true;
                    }
                    else
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(_cultureName) == false)
                            {
                                System.Globalization.CultureInfo _cult = new System.Globalization.CultureInfo(_cultureName);
                                CultureHelper.CurrentCulture = _cult;
                            }

                        }
                        catch (Exception)
                        {
                            _useBrowserCulture = true;
                        }
                    }

                    if (_useBrowserCulture)
                    {
                        CultureHelper.InitApplicationCultureForBrowser(this.Context);
                    }

                }

                if (string.IsNullOrEmpty(cookiesValueTheme) == false)
                {
                    VWGContext.Current.CurrentTheme = cookiesValueTheme;
                }
            }
            InitializeComponent();
            this.logonWorkplace.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            SetupErrorHandler();
            try
            {
                this.Text = string.Format(this.Tag.ToString(), AppNameDefinition.AppAcronym);

            }
            catch (Exception _e)
            {
                SiAuto.Main.LogException(_e);
            }
        }
        #endregion

        /// <summary>
        /// Setup the unhandled exception 
        /// </summary>
        private void SetupErrorHandler()
        {
            Gizmox.WebGUI.Forms.Application.ThreadException += GlobalExceptionHandler.Application_ThreadException;
            this.Closing += EnterpriseStartupForm_Closing;
        }

        private void EnterpriseStartupForm_Closing(object sender, CancelEventArgs e)
        {
            Gizmox.WebGUI.Forms.Application.ThreadException -= GlobalExceptionHandler.Application_ThreadException;
        }

        private void Login_Load(object sender, EventArgs e)
        {
            SiAuto.Si.Enabled = false;
            string _configPath = string.Format(@"{0}\admin\{1}", DirPathHelper.getInstallPath(), "elvatec.sic");
            string _logPath = string.Format(@"{0}\admin\log", DirPathHelper.getInstallPath());
            SiAuto.Si.SetVariable("apppath", _logPath);

            if (!Directory.Exists(_logPath))
            {
                try
                {
                    Directory.CreateDirectory(_logPath);
                }
                catch
                {
                }
            }
            new ConfigurationTimer(SiAuto.Si, _configPath, 10000);
            bool _isloggedOnWindows = false;
            UnityHelper.Container.Resolve<LogonHandler>();

            if (!_isloggedOnWindows)
            {
                this.logonWorkplace.LoadModule(UnityHelper.Container.Resolve<LogonModule>());
            }
        }
    }
}
