/*
 * Workplace that hosts its modules inside a HeaderedPanel filling the control. The panel's header
 * shows the workplace text, and through it the active module's title.
 */
using System.ComponentModel;
using Gizmox.WebGUI.Forms;
using System.Drawing;

namespace telnorix.WebGUI.UIPanel
{
    [DesignerCategory("code")]
    public class HeaderedWorkplace : BasicWorkplace
    {
        #region Component Designer generated code

        private IContainer components;
        protected HeaderedPanel headeredPanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.headeredPanel = new Gizmox.WebGUI.Forms.HeaderedPanel();
            this.SuspendLayout();
            // 
            // headeredPanel
            // 
            this.headeredPanel.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.headeredPanel.CustomStyle = "HeaderedPanel";
            this.headeredPanel.Header = null;
            this.headeredPanel.Location = new System.Drawing.Point(16, 14);
            this.headeredPanel.Name = "headeredPanel";
            this.headeredPanel.Size = new System.Drawing.Size(294, 212);
            this.headeredPanel.TabIndex = 0;
            // 
            // HeaderedWorkplace
            // 
            this.Controls.Add(this.headeredPanel);
            this.Size = new System.Drawing.Size(333, 245);
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructor

        public HeaderedWorkplace()
            : base()
        {
            InitializeComponent();
            
            this.headeredPanel.Dock = DockStyle.Fill;
            // Replaces the container set by the base constructor, so modules are added, counted
            // and searched inside the panel rather than as direct children.
            this._container = this.headeredPanel;
        }

        #endregion

        #region Properties

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                 base.Text = value;
                 // Keeps the header in step with Text, which the workplace and its controller set
                 // when the active module or its title changes.
                 this.headeredPanel.Text = value;
            }
        }
        #endregion
    }
}
