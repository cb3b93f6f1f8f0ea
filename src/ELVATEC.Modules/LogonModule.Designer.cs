namespace ELVATEC.Modules
{
	using System.ComponentModel;
    using global::System;
    using global::System.Collections;
    using global::System.Configuration;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Reflection;
    using global::System.Text;
    using global::System.Threading;
    using global::System.IO;
    using global::System.Diagnostics;
    using global::System.Resources;
    using global::System.Web;
    using global::System.Drawing;
    using global::Gizmox.WebGUI.Common;
    using global::Gizmox.WebGUI.Client;
    using global::Gizmox.WebGUI.Forms;
    using global::Gizmox.WebGUI.Forms.Client;
    using global::Gizmox.WebGUI.UIPanel;
    using global::ELVATEC.BL;
    public partial class LogonModule : global::telnorix.WebGUI.UIPanel.AppModule
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LogonModule));
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.lblLoginId = new Label();
            this.lblError = new Label();
            this.txtLoginId = new TextBox();
            this.btnLogin = new Button();
            this.comboLanguage = new ComboBox();
            this.lblLanguage = new Label();
            this.pnlMain = new Panel();
            this.pnlError = new FlowLayoutPanel();
            this.pbxHide = new PictureBox();
            this.rtbCopyright = new HtmlBox();
            this.backGroundIMG = new PictureBox();
            this.clientStorage1 = new ClientStorage();
            this.pnlMain.SuspendLayout();
            this.pnlError.SuspendLayout();
            ((ISupportInitialize)(this.pbxHide)).BeginInit();
            ((ISupportInitialize)(this.backGroundIMG)).BeginInit();
            this.SuspendLayout();

            componentResourceManager.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            this.txtPassword.AllowDrag = false;
            componentResourceManager.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.EnterKeyDown += new KeyEventHandler(this.txtPassword_EnterKeyDown);
            componentResourceManager.ApplyResources(this.lblLoginId, "lblLoginId");
            this.lblLoginId.Name = "lblLoginId";
            componentResourceManager.ApplyResources(this.lblError, "lblError");
            this.lblError.MaximumSize = new Size(0x1ea, 0x17);
            this.lblError.MinimumSize = new Size(0x4f, 0x17);
            this.lblError.Name = "lblError";
            this.txtLoginId.AllowDrag = false;
            componentResourceManager.ApplyResources(this.txtLoginId, "txtLoginId");
            this.txtLoginId.Name = "txtLoginId";
            this.txtLoginId.EnterKeyDown += new KeyEventHandler(this.txtLoginId_EnterKeyDown);
            componentResourceManager.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.comboLanguage.BorderStyle = BorderStyle.Fixed3D;
            this.comboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLanguage.DropDownWidth = 100;
            componentResourceManager.ApplyResources(this.comboLanguage, "comboLanguage");
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.TabStop = false;
            this.comboLanguage.SelectedIndexChanged += new EventHandler(this.comboLanguage_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            this.pnlMain.Anchor = AnchorStyles.None;
            this.pnlMain.BorderWidth = new BorderWidth(0x0);
            this.pnlMain.Controls.Add(this.pnlError);
            this.pnlMain.Controls.Add(this.rtbCopyright);
            this.pnlMain.Controls.Add(this.comboLanguage);
            this.pnlMain.Controls.Add(this.btnLogin);
            this.pnlMain.Controls.Add(this.lblLanguage);
            this.pnlMain.Controls.Add(this.lblPassword);
            this.pnlMain.Controls.Add(this.lblLoginId);
            this.pnlMain.Controls.Add(this.txtPassword);
            this.pnlMain.Controls.Add(this.txtLoginId);
            this.pnlMain.Controls.Add(this.backGroundIMG);
            componentResourceManager.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            componentResourceManager.ApplyResources(this.pnlError, "pnlError");
            this.pnlError.BackColor = Color.Gold;
            this.pnlError.Controls.Add(this.lblError);
            this.pnlError.Controls.Add(this.pbxHide);
            this.pnlError.MaximumSize = new Size(0x1ea, 0x17);
            this.pnlError.MinimumSize = new Size(0x7f, 0x17);
            this.pnlError.Name = "pnlError";
            this.pnlError.Visible = false;
            this.pnlError.WrapContents = false;
            this.pbxHide.Anchor = AnchorStyles.Right;
            this.pbxHide.Cursor = Cursors.Hand;
            componentResourceManager.ApplyResources(this.pbxHide, "pbxHide");
            this.pbxHide.Name = "pbxHide";
            this.pbxHide.TabStop = false;
            this.pbxHide.Click += new EventHandler(this.pictureBox1_Click);
            this.rtbCopyright.BackColor = Color.Transparent;
            this.rtbCopyright.BorderStyle = BorderStyle.None;
            this.rtbCopyright.ContentType = "text/html";
            this.rtbCopyright.Html = "<HTML>No content.</HTML>";
            this.rtbCopyright.IsWindowless = true;
            componentResourceManager.ApplyResources(this.rtbCopyright, "rtbCopyright");
            this.rtbCopyright.Name = "rtbCopyright";
            this.backGroundIMG.Dock = DockStyle.Top;
            componentResourceManager.ApplyResources(this.backGroundIMG, "backGroundIMG");
            this.backGroundIMG.Name = "backGroundIMG";
            this.backGroundIMG.TabStop = false;
            this.clientStorage1.Description = "";
            this.clientStorage1.MajorVersion = 1;
            this.clientStorage1.MinorVersion = 0;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            base.Controls.Add(this.pnlMain);
            componentResourceManager.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.LogonModule_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlError.ResumeLayout(false);
            ((ISupportInitialize)(this.pbxHide)).EndInit();
            ((ISupportInitialize)(this.backGroundIMG)).EndInit();
            base.ResumeLayout(false);
        }

        protected Label lblPassword;
        protected TextBox txtPassword;
        protected Label lblLoginId;
        protected Label lblError;
        protected TextBox txtLoginId;
        protected Button btnLogin;
        private ComboBox comboLanguage;
        private Label lblLanguage;
        private Panel pnlMain;
        private PictureBox backGroundIMG;
        private HtmlBox rtbCopyright;
        private FlowLayoutPanel pnlError;
        private PictureBox pbxHide;

        private ClientStorage clientStorage1;
    }
}
