namespace ELVATEC.Web.Workplaces
{
    public partial class MainWorkplace
    {
        private System.ComponentModel.IContainer components = null;
        private Gizmox.WebGUI.Forms.Panel panelMenu;
        private telnorix.WebGUI.Menu.NavTree.NavTreeMenu leftMenu;
        private telnorix.WebGUI.UIPanel.HeaderedWorkplace panelWorkplace;
        private telnorix.WebGUI.Menu.AppMenuController leftMenuController;
        private Gizmox.WebGUI.Forms.ToolBar toolBarMain;
        private Gizmox.WebGUI.Forms.ToolBarButton button1;
        private Gizmox.WebGUI.Forms.ToolBarButton toolBarButton1;
        private Gizmox.WebGUI.Forms.Panel panelBody;
        private telnorix.WebGUI.Controls.PersistentSplitter persistentSplitter;
        private telnorix.WebGUI.Menu.Bar.BarMenu barMainMenu;
        private telnorix.WebGUI.Menu.AppMenuController topMenuController;
        private Gizmox.WebGUI.Forms.Panel panelMain;
        private Gizmox.WebGUI.Forms.FlowLayoutPanel panelUserInfo;
        private Gizmox.WebGUI.Forms.LinkLabel linkUser;
        private Gizmox.WebGUI.Forms.Label labelLogon;
        private Gizmox.WebGUI.Forms.PictureBox pbxBannerLogo;
        private Gizmox.WebGUI.Forms.Timer tmrGetToDo;
        private Gizmox.WebGUI.Forms.Panel pnlNewActivitiesDiv;
        private Gizmox.WebGUI.Forms.Label lblWarningDivText;
        private Gizmox.WebGUI.Forms.Timer tmrCloseAlertDiv;
        private telnorix.WebGUI.Menu.Bar.BarMenu barMenu1;
        private Gizmox.WebGUI.Forms.PictureBox pbxNewActivitiesClose;
        private Gizmox.WebGUI.Forms.Panel pnlNewActivitiesTitle;
        private Gizmox.WebGUI.Forms.Label lblAlertDivTitle;
        private Gizmox.WebGUI.Forms.PictureBox pbxNewActivitiesIcon;
        private Gizmox.WebGUI.Forms.Panel pnlPayOff;
        private Gizmox.WebGUI.Forms.Label lblPayOff;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWorkplace));
            this.panelMenu = new Gizmox.WebGUI.Forms.Panel();
            this.leftMenu = new telnorix.WebGUI.Menu.NavTree.NavTreeMenu();
            this.panelWorkplace = new telnorix.WebGUI.UIPanel.HeaderedWorkplace();
            this.toolBarMain = new Gizmox.WebGUI.Forms.ToolBar();
            this.button1 = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.toolBarButton1 = new Gizmox.WebGUI.Forms.ToolBarButton();
            this.panelBody = new Gizmox.WebGUI.Forms.Panel();
            this.persistentSplitter = new telnorix.WebGUI.Controls.PersistentSplitter();
            this.pnlNewActivitiesDiv = new Gizmox.WebGUI.Forms.Panel();
            this.pnlNewActivitiesTitle = new Gizmox.WebGUI.Forms.Panel();
            this.lblAlertDivTitle = new Gizmox.WebGUI.Forms.Label();
            this.pbxNewActivitiesIcon = new Gizmox.WebGUI.Forms.PictureBox();
            this.pbxNewActivitiesClose = new Gizmox.WebGUI.Forms.PictureBox();
            this.lblWarningDivText = new Gizmox.WebGUI.Forms.Label();
            this.panelMain = new Gizmox.WebGUI.Forms.Panel();
            this.barMainMenu = new telnorix.WebGUI.Menu.Bar.BarMenu();
            this.barMenu1 = new telnorix.WebGUI.Menu.Bar.BarMenu();
            this.panelUserInfo = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.linkUser = new Gizmox.WebGUI.Forms.LinkLabel();
            this.labelLogon = new Gizmox.WebGUI.Forms.Label();
            this.pbxBannerLogo = new Gizmox.WebGUI.Forms.PictureBox();
            this.tmrGetToDo = new Gizmox.WebGUI.Forms.Timer(this.components);
            this.topMenuController = new telnorix.WebGUI.Menu.AppMenuController();
            this.leftMenuController = new telnorix.WebGUI.Menu.AppMenuController();
            this.tmrCloseAlertDiv = new Gizmox.WebGUI.Forms.Timer(this.components);
            this.pnlPayOff = new Gizmox.WebGUI.Forms.Panel();
            this.lblPayOff = new Gizmox.WebGUI.Forms.Label();
            this.panelMenu.SuspendLayout();
            this.panelBody.SuspendLayout();
            this.pnlNewActivitiesDiv.SuspendLayout();
            this.pnlNewActivitiesTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxNewActivitiesIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxNewActivitiesClose)).BeginInit();
            this.panelMain.SuspendLayout();
            this.panelUserInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBannerLogo)).BeginInit();
            this.pnlPayOff.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMenu
            // 
            this.panelMenu.Controls.Add(this.leftMenu);
            this.panelMenu.Dock = Gizmox.WebGUI.Forms.DockStyle.Left;
            this.panelMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(261, 441);
            this.panelMenu.TabIndex = 0;
            // 
            // leftMenu
            // 
            this.leftMenu.AutoDisableIfNoModule = true;
            this.leftMenu.AutoHideModules = true;
            this.leftMenu.AutoValidate = Gizmox.WebGUI.Forms.AutoValidate.EnablePreventFocusChange;
            this.leftMenu.CallerModule = null;
            this.leftMenu.DefaultMenuHandler = null;
            this.leftMenu.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.leftMenu.ExpandMode = telnorix.WebGUI.Menu.Tree.TreeExpandMode.Single;
            this.leftMenu.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.leftMenu.Host = null;
            this.leftMenu.HostWorkplace = null;
            this.leftMenu.Location = new System.Drawing.Point(0, 0);
            this.leftMenu.Modal = false;
            this.leftMenu.Name = "treeMenu1";
            this.leftMenu.Singelton = false;
            this.leftMenu.Size = new System.Drawing.Size(261, 441);
            this.leftMenu.TabIndex = 0;
            this.leftMenu.Text = "Module";
            // 
            // panelWorkplace
            // 
            this.panelWorkplace.AutoValidate = Gizmox.WebGUI.Forms.AutoValidate.EnablePreventFocusChange;
            this.panelWorkplace.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.panelWorkplace.Location = new System.Drawing.Point(261, 0);
            this.panelWorkplace.Name = "panelWorkplace";
            this.panelWorkplace.Size = new System.Drawing.Size(721, 441);
            this.panelWorkplace.TabIndex = 1;
            // 
            // toolBarMain
            // 
            this.toolBarMain.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.toolBarMain.Buttons.AddRange(new Gizmox.WebGUI.Forms.ToolBarButton[] {
            this.button1,
            this.toolBarButton1});
            this.toolBarMain.Dock = Gizmox.WebGUI.Forms.DockStyle.None;
            this.toolBarMain.DragHandle = true;
            this.toolBarMain.DropDownArrows = true;
            this.toolBarMain.ImageSize = new System.Drawing.Size(16, 16);
            this.toolBarMain.Location = new System.Drawing.Point(0, 28);
            this.toolBarMain.MenuHandle = true;
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ShowToolTips = true;
            this.toolBarMain.Size = new System.Drawing.Size(987, 28);
            this.toolBarMain.TabIndex = 4;
            this.toolBarMain.Visible = false;
            // 
            // button1
            // 
            this.button1.CustomStyle = "";
            this.button1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.button1.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle(resources.GetString("button1.Image"));
            this.button1.Name = "button1";
            this.button1.Size = 24;
            this.button1.ToolTipText = "";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.CustomStyle = "";
            this.toolBarButton1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolBarButton1.Image = new Gizmox.WebGUI.Common.Resources.IconResourceHandle(resources.GetString("toolBarButton1.Image"));
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Size = 24;
            this.toolBarButton1.ToolTipText = "";
            // 
            // panelBody
            // 
            this.panelBody.Controls.Add(this.panelWorkplace);
            this.panelBody.Controls.Add(this.persistentSplitter);
            this.panelBody.Controls.Add(this.panelMenu);
            this.panelBody.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.panelBody.Location = new System.Drawing.Point(0, 28);
            this.panelBody.Name = "panelBody";
            this.panelBody.Size = new System.Drawing.Size(987, 441);
            this.panelBody.TabIndex = 5;
            // 
            // persistentSplitter
            // 
            this.persistentSplitter.BackColor = System.Drawing.Color.LightSteelBlue;
            this.persistentSplitter.CookieName = "ASX_MAIN";
            this.persistentSplitter.DockedControl = this.panelMenu;
            this.persistentSplitter.Location = new System.Drawing.Point(261, 0);
            this.persistentSplitter.Name = "persistentSplitter";
            this.persistentSplitter.Size = new System.Drawing.Size(5, 441);
            this.persistentSplitter.TabIndex = 2;
            this.persistentSplitter.TabStop = false;
            // 
            // pnlNewActivitiesDiv
            // 
            this.pnlNewActivitiesDiv.AllowDrop = true;
            this.pnlNewActivitiesDiv.BackColor = System.Drawing.Color.White;
            this.pnlNewActivitiesDiv.BorderColor = new Gizmox.WebGUI.Forms.BorderColor(System.Drawing.Color.FromArgb(198, 223, 255));
            this.pnlNewActivitiesDiv.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.pnlNewActivitiesDiv.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(2);
            this.pnlNewActivitiesDiv.Controls.Add(this.pnlNewActivitiesTitle);
            this.pnlNewActivitiesDiv.Controls.Add(this.lblWarningDivText);
            this.pnlNewActivitiesDiv.Location = new System.Drawing.Point(280, 150);
            this.pnlNewActivitiesDiv.Name = "pnlNewActivitiesDiv";
            this.pnlNewActivitiesDiv.Size = new System.Drawing.Size(165, 74);
            this.pnlNewActivitiesDiv.TabIndex = 9;
            this.pnlNewActivitiesDiv.Text = "Attenzione";
            this.pnlNewActivitiesDiv.Visible = false;
            // 
            // pnlNewActivitiesTitle
            // 
            this.pnlNewActivitiesTitle.BackColor = System.Drawing.Color.FromArgb(198, 223, 255);
            this.pnlNewActivitiesTitle.BorderColor = new Gizmox.WebGUI.Forms.BorderColor(System.Drawing.Color.Empty);
            this.pnlNewActivitiesTitle.Controls.Add(this.lblAlertDivTitle);
            this.pnlNewActivitiesTitle.Controls.Add(this.pbxNewActivitiesIcon);
            this.pnlNewActivitiesTitle.Controls.Add(this.pbxNewActivitiesClose);
            this.pnlNewActivitiesTitle.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.pnlNewActivitiesTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlNewActivitiesTitle.Name = "pnlNewActivitiesTitle";
            this.pnlNewActivitiesTitle.Size = new System.Drawing.Size(163, 27);
            this.pnlNewActivitiesTitle.TabIndex = 2;
            // 
            // lblAlertDivTitle
            // 
            this.lblAlertDivTitle.AutoSize = true;
            this.lblAlertDivTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAlertDivTitle.Location = new System.Drawing.Point(30, 7);
            this.lblAlertDivTitle.Name = "lblAlertDivTitle";
            this.lblAlertDivTitle.Size = new System.Drawing.Size(35, 13);
            this.lblAlertDivTitle.TabIndex = 3;
            this.lblAlertDivTitle.Text = "Attenzione";
            // 
            // pbxNewActivitiesIcon
            // 
            this.pbxNewActivitiesIcon.Location = new System.Drawing.Point(4, 4);
            this.pbxNewActivitiesIcon.Name = "pbxNewActivitiesIcon";
            this.pbxNewActivitiesIcon.Size = new System.Drawing.Size(24, 20);
            this.pbxNewActivitiesIcon.TabIndex = 2;
            this.pbxNewActivitiesIcon.TabStop = false;
            // 
            // pbxNewActivitiesClose
            // 
            this.pbxNewActivitiesClose.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.pbxNewActivitiesClose.Location = new System.Drawing.Point(145, 6);
            this.pbxNewActivitiesClose.Name = "pbxNewActivitiesClose";
            this.pbxNewActivitiesClose.Size = new System.Drawing.Size(14, 17);
            this.pbxNewActivitiesClose.TabIndex = 1;
            this.pbxNewActivitiesClose.TabStop = false;
            this.pbxNewActivitiesClose.Click += new System.EventHandler(this.pbxAlertDivClose_Click);
            // 
            // lblWarningDivText
            // 
            this.lblWarningDivText.AutoSize = true;
            this.lblWarningDivText.Location = new System.Drawing.Point(1, 27);
            this.lblWarningDivText.Name = "lblWarningDivText";
            this.lblWarningDivText.Padding = new Gizmox.WebGUI.Forms.Padding(10);
            this.lblWarningDivText.Size = new System.Drawing.Size(35, 13);
            this.lblWarningDivText.TabIndex = 0;
            this.lblWarningDivText.Text = "Ci sono nuove attività";
            this.lblWarningDivText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelBody);
            this.panelMain.Controls.Add(this.toolBarMain);
            this.panelMain.Controls.Add(this.barMainMenu);
            this.panelMain.Location = new System.Drawing.Point(3, 28);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(987, 469);
            this.panelMain.TabIndex = 6;
            // 
            // barMainMenu
            // 
            this.barMainMenu.Appearance = Gizmox.WebGUI.Forms.ToolBarAppearance.Flat;
            this.barMainMenu.AutoDisableIfNoModule = false;
            this.barMainMenu.AutoHideModules = true;
            this.barMainMenu.DefaultMenuHandler = null;
            this.barMainMenu.DragHandle = true;
            this.barMainMenu.DropDownArrows = true;
            this.barMainMenu.Host = null;
            this.barMainMenu.ImageSize = new System.Drawing.Size(16, 16);
            this.barMainMenu.Location = new System.Drawing.Point(0, 0);
            this.barMainMenu.MenuHandle = true;
            this.barMainMenu.Name = "barMainMenu";
            this.barMainMenu.ShowToolTips = true;
            this.barMainMenu.Size = new System.Drawing.Size(987, 55);
            this.barMainMenu.TabIndex = 4;
            this.barMainMenu.TextAlign = Gizmox.WebGUI.Forms.ToolBarTextAlign.Right;
            // 
            // barMenu1
            // 
            this.barMenu1.AutoDisableIfNoModule = false;
            this.barMenu1.AutoHideModules = true;
            this.barMenu1.DefaultMenuHandler = null;
            this.barMenu1.DragHandle = true;
            this.barMenu1.DropDownArrows = true;
            this.barMenu1.Host = null;
            this.barMenu1.ImageSize = new System.Drawing.Size(16, 16);
            this.barMenu1.Location = new System.Drawing.Point(0, 0);
            this.barMenu1.MenuHandle = true;
            this.barMenu1.Name = "barMenu1";
            this.barMenu1.ShowToolTips = true;
            this.barMenu1.Size = new System.Drawing.Size(100, 22);
            // 
            // panelUserInfo
            // 
            this.panelUserInfo.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.panelUserInfo.AutoSize = true;
            this.panelUserInfo.Controls.Add(this.linkUser);
            this.panelUserInfo.Controls.Add(this.labelLogon);
            this.panelUserInfo.FlowDirection = Gizmox.WebGUI.Forms.FlowDirection.RightToLeft;
            this.panelUserInfo.Location = new System.Drawing.Point(282, 0);
            this.panelUserInfo.Name = "panelUserInfo";
            this.panelUserInfo.Size = new System.Drawing.Size(389, 16);
            this.panelUserInfo.TabIndex = 7;
            this.panelUserInfo.Visible = false;
            // 
            // linkUser
            // 
            this.linkUser.LinkColor = System.Drawing.Color.Blue;
            this.linkUser.Location = new System.Drawing.Point(310, 0);
            this.linkUser.Name = "linkUser";
            this.linkUser.Size = new System.Drawing.Size(79, 50);
            this.linkUser.TabIndex = 0;
            this.linkUser.TabStop = true;
            this.linkUser.Text = "<user_name>";
            this.linkUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkUser.LinkClicked += new Gizmox.WebGUI.Forms.LinkLabelLinkClickedEventHandler(this.linkUser_LinkClicked);
            // 
            // labelLogon
            // 
            this.labelLogon.Location = new System.Drawing.Point(109, 0);
            this.labelLogon.Margin = new Gizmox.WebGUI.Forms.Padding(0, 0, 3, 0);
            this.labelLogon.Name = "labelLogon";
            this.labelLogon.Padding = new Gizmox.WebGUI.Forms.Padding(3, 3, 0, 3);
            this.labelLogon.Size = new System.Drawing.Size(198, 50);
            this.labelLogon.TabIndex = 0;
            this.labelLogon.Tag = "Logged on as";
            this.labelLogon.Text = "Logged on as";
            this.labelLogon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbxBannerLogo
            // 
            this.pbxBannerLogo.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.pbxBannerLogo.Location = new System.Drawing.Point(674, 0);
            this.pbxBannerLogo.Name = "pbxBannerLogo";
            this.pbxBannerLogo.Size = new System.Drawing.Size(50, 55);
            this.pbxBannerLogo.TabIndex = 8;
            this.pbxBannerLogo.TabStop = false;
            // 
            // tmrGetToDo
            // 
            this.tmrGetToDo.Interval = 60000;
            this.tmrGetToDo.Tick += new System.EventHandler(this.tmrGetToDo_Tick);
            // 
            // topMenuController
            // 
            this.topMenuController.Menu = this.barMainMenu;
            this.topMenuController.MenuDefinition = null;
            this.topMenuController.MenuDefinitionFile = "";
            this.topMenuController.SecurityHandler = null;
            this.topMenuController.TargetPanel = this.panelWorkplace;
            this.topMenuController.UseExclusiveModuleAccess = true;
            this.topMenuController.ModuleLaunched += new telnorix.Application.MenuBase.Events.AppModuleMenuEventHandler(this.topMenuController_ModuleLaunched);
            // 
            // leftMenuController
            // 
            this.leftMenuController.Menu = this.leftMenu;
            this.leftMenuController.MenuDefinition = null;
            this.leftMenuController.MenuDefinitionFile = "";
            this.leftMenuController.SecurityHandler = null;
            this.leftMenuController.TargetPanel = this.panelWorkplace;
            this.leftMenuController.UseExclusiveModuleAccess = true;
            // 
            // tmrCloseAlertDiv
            // 
            this.tmrCloseAlertDiv.Interval = 10000;
            this.tmrCloseAlertDiv.Tick += new System.EventHandler(this.tmrCloseAlertDiv_Tick);
            // 
            // pnlPayOff
            // 
            this.pnlPayOff.Anchor = Gizmox.WebGUI.Forms.AnchorStyles.Top | Gizmox.WebGUI.Forms.AnchorStyles.Right;
            this.pnlPayOff.Controls.Add(this.lblPayOff);
            this.pnlPayOff.Location = new System.Drawing.Point(726, 0);
            this.pnlPayOff.Name = "pnlPayOff";
            this.pnlPayOff.Size = new System.Drawing.Size(264, 55);
            this.pnlPayOff.TabIndex = 10;
            // 
            // lblPayOff
            // 
            this.lblPayOff.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.lblPayOff.Font = new System.Drawing.Font("Tahoma", 23F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblPayOff.ForeColor = System.Drawing.Color.FromArgb(8, 55, 114);
            this.lblPayOff.Location = new System.Drawing.Point(0, 0);
            this.lblPayOff.Name = "lblPayOff";
            this.lblPayOff.Size = new System.Drawing.Size(264, 55);
            this.lblPayOff.TabIndex = 0;
            this.lblPayOff.Text = "SO-PC Tool\r\nCittà di Valleverde";
            this.lblPayOff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainWorkplace
            // 
            this.BackgroundImageLayout = Gizmox.WebGUI.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlPayOff);
            this.Controls.Add(this.pbxBannerLogo);
            this.Controls.Add(this.panelUserInfo);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.pnlNewActivitiesDiv);
            this.Size = new System.Drawing.Size(996, 501);
            this.Close += new System.ComponentModel.CancelEventHandler(this.MainWorkplace_Close);
            this.Load += new System.EventHandler(this.OnLoad);
            this.RegisteredTimers = new Gizmox.WebGUI.Forms.Timer[] {
            this.tmrGetToDo,
            this.tmrCloseAlertDiv};
            this.panelMenu.ResumeLayout(false);
            this.panelBody.ResumeLayout(false);
            this.pnlNewActivitiesDiv.ResumeLayout(false);
            this.pnlNewActivitiesTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxNewActivitiesIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxNewActivitiesClose)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelUserInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxBannerLogo)).EndInit();
            this.pnlPayOff.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
