namespace telnorix.WebGUI.Menu.NavTree
{
    partial class NavTreeMenu
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.navigationTabs = new Gizmox.WebGUI.Forms.NavigationTabs();
            this.navigationTabInit = new Gizmox.WebGUI.Forms.NavigationTab();
            ((System.ComponentModel.ISupportInitialize)(this.navigationTabs)).BeginInit();
            this.navigationTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigationTabs
            // 
            this.navigationTabs.Controls.Add(this.navigationTabInit);
            this.navigationTabs.CustomStyle = "Navigation";
            this.navigationTabs.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.navigationTabs.Location = new System.Drawing.Point(0, 0);
            this.navigationTabs.Name = "navigationTabs";
            this.navigationTabs.SelectedIndex = 0;
            this.navigationTabs.Size = new System.Drawing.Size(141, 136);
            this.navigationTabs.TabIndex = 0;
            this.navigationTabs.SelectedIndexChanged += new System.EventHandler(this.navigationTabs_SelectedIndexChanged);
            this.navigationTabs.Click += new System.EventHandler(this.navigationTabs_Activate);
            // 
            // navigationTabInit
            // 
            this.navigationTabInit.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.navigationTabInit.Extra = false;
            this.navigationTabInit.Location = new System.Drawing.Point(0, 0);
            this.navigationTabInit.Name = "navigationTabInit";
            this.navigationTabInit.Size = new System.Drawing.Size(133, 107);
            this.navigationTabInit.TabIndex = 0;
            this.navigationTabInit.Text = "Home";
            // 
            // NavTreeMenu
            // 
            this.Controls.Add(this.navigationTabs);
            this.Size = new System.Drawing.Size(141, 136);
            ((System.ComponentModel.ISupportInitialize)(this.navigationTabs)).EndInit();
            this.navigationTabs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Gizmox.WebGUI.Forms.NavigationTabs navigationTabs;
        private Gizmox.WebGUI.Forms.NavigationTab navigationTabInit;




    }
}
