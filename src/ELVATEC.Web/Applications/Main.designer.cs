using ELVATEC.BL;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using telnorix.WebGUI.UIPanel;
using telnorix.Application.Interfaces;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using ELVATEC.Base.Common;
using telnorix.WebGUI.Common;
using ELVATEC.Base.Enums;
using ELVATEC.Web.Common;
using Unity;
using telnorix.Base;
using ELVATEC.Base.Interfaces;
using ELVATEC.Base.Helpers;

namespace ELVATEC.Web.Applications
{
    public class Main : Gizmox.WebGUI.Forms.Form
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
            this.workplace = new BasicWorkplace();
            this.SuspendLayout();
            // 
            // workplace
            // 
            this.workplace.AutoValidate = Gizmox.WebGUI.Forms.AutoValidate.EnableAllowFocusChange;
            this.workplace.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.workplace.Location = new System.Drawing.Point(0, 0);
            this.workplace.Name = "workplace";
            this.workplace.Size = new System.Drawing.Size(988, 610);
            this.workplace.TabIndex = 0;
            // 
            // Main
            // 
            this.Controls.Add(this.workplace);
            this.Size = new System.Drawing.Size(988, 590);
            this.Text = "{0}";
            this.Load += new System.EventHandler(this.Main_Load);
            this.ResumeLayout(false);
        }


        #region variables
        private telnorix.WebGUI.UIPanel.BasicWorkplace workplace;
        #endregion


        private IAppWorkplace _targetWorkplace = null;
        #region constructeur
      
        public Main()
        {
            InitializeComponent();

            SetupErrorHandler();
            this.Text = AppNameDefinition.AppName;
        }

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
        #endregion

        private void Main_Load(object sender, EventArgs e)
        {
            UnityHelper.Container.Resolve<LogonHandler>();

            IWorkplace _wp = UnityHelper.Container.Resolve<IWorkplace>();
            IAppModuleVisual _controlModule = _wp;
            this._targetWorkplace = _controlModule.HostWorkplace;
            if (_controlModule != null)
            {
                this.workplace.LoadModule(_controlModule);
            }
        }

        public System.Exception ExceptionHelper { get; set; }

        private void ReserArguments()
        {
            VWGContext.Current.Arguments.Set("id", String.Empty);
            VWGContext.Current.Arguments.Set("control_code", String.Empty);
            VWGContext.Current.Arguments.Set("user", String.Empty);
            VWGContext.Current.Arguments.Set("session", String.Empty);
        }
                
    }
}
