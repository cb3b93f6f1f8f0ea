namespace ELVATEC.Modules
{
  partial class AboutGeneral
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

    #region Code généré par le Concepteur Windows Form

    /// <summary>
    /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
    /// le contenu de cette méthode avec l'éditeur de code.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutGeneral));
            this.imgAbout = new Gizmox.WebGUI.Forms.PictureBox();
            this.lblApplicationName = new Gizmox.WebGUI.Forms.Label();
            this.lblVersion = new Gizmox.WebGUI.Forms.Label();
            this.lblAppVersion = new Gizmox.WebGUI.Forms.Label();
            this.htmAboutText = new Gizmox.WebGUI.Forms.HtmlBox();
            this.btnClose = new Gizmox.WebGUI.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imgAbout)).BeginInit();
            this.SuspendLayout();
            // 
            // imgAbout
            // 
            this.imgAbout.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.imgAbout.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(2);
            resources.ApplyResources(this.imgAbout, "imgAbout");
            this.imgAbout.Name = "imgAbout";
            this.imgAbout.TabStop = false;
            // 
            // lblApplicationName
            // 
            resources.ApplyResources(this.lblApplicationName, "lblApplicationName");
            this.lblApplicationName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblApplicationName.Name = "lblApplicationName";
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblVersion.Name = "lblVersion";
            // 
            // lblAppVersion
            // 
            resources.ApplyResources(this.lblAppVersion, "lblAppVersion");
            this.lblAppVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAppVersion.Name = "lblAppVersion";
            // 
            // htmAboutText
            // 
            this.htmAboutText.ContentType = "text/html";
            this.htmAboutText.Html = "<HTML>No content.</HTML>";
            this.htmAboutText.IsWindowless = true;
            resources.ApplyResources(this.htmAboutText, "htmAboutText");
            this.htmAboutText.Name = "htmAboutText";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // AboutGeneral
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.htmAboutText);
            this.Controls.Add(this.lblAppVersion);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblApplicationName);
            this.Controls.Add(this.imgAbout);
            this.Load += new System.EventHandler(this.AboutGeneral_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgAbout)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion

    private Gizmox.WebGUI.Forms.PictureBox imgAbout;
    private Gizmox.WebGUI.Forms.Label lblApplicationName;
    private Gizmox.WebGUI.Forms.Label lblVersion;
    private Gizmox.WebGUI.Forms.Label lblAppVersion;
    private Gizmox.WebGUI.Forms.HtmlBox htmAboutText;
    private Gizmox.WebGUI.Forms.Button btnClose;
  }
}
