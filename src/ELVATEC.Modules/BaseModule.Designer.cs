namespace ELVATEC.Modules
{
    using Enums = ELVATEC.Base.Enums;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Resources;
    partial class BaseModule
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Gizmox.WebGUI.Forms.Timer tmrSavedMessage;
        private Gizmox.WebGUI.Forms.Label lblSaved;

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
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaseModule));
            this.tmrSavedMessage = new Gizmox.WebGUI.Forms.Timer(this.components);
            this.lblSaved = new Gizmox.WebGUI.Forms.Label();
            this.SuspendLayout();
            // 
            // tmrSavedMessage
            // 
            this.tmrSavedMessage.Interval = 3000;
            this.tmrSavedMessage.Tick += new System.EventHandler(this.tmrSavedMessage_Tick);
            // 
            // lblSaved
            // 
            resources.ApplyResources(this.lblSaved, "lblSaved");
            this.lblSaved.BackColor = Color.LightGreen;
            this.lblSaved.Dock = Gizmox.WebGUI.Forms.DockStyle.Right;
            this.lblSaved.Location = new System.Drawing.Point(0, 0);
            this.lblSaved.Name = "lblSaved";
            this.lblSaved.Visible = false;
            this.Controls.Add(this.lblSaved);
            // 
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.RegisteredTimers = new Gizmox.WebGUI.Forms.Timer[] {
            this.tmrSavedMessage};
            this.ResumeLayout(false);
        }

        #endregion
    }
}
