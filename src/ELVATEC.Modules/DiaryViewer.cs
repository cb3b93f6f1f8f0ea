/*
 * Shows a diary for one Alert in a scrollable form. The Alert constructor stores the alert, and
 * AddDiary later builds a Diary control, gives it that alert and this.Form, and adds it to the
 * form's controls.
 */
using System.ComponentModel;
using System.Drawing;
using Gizmox.WebGUI.Forms;
using ELVATEC.Data;
using ELVATEC.Base;
namespace ELVATEC.Modules
{
    public class DiaryViewer : Form
    {
        /// <summary>
        /// This is passed to every Diary that AddDiary builds. It is set only by the Alert
        /// constructor, so it stays null after the parameterless one.
        /// </summary>
        private Alert _alert;
        private System.ComponentModel.IContainer components;
        #region Ctor
        public DiaryViewer()
        {
           
            InitializeComponent();
        }
        public DiaryViewer(Alert alertObj)
        {
            InitializeComponent();
            _alert = alertObj;
        }
        #endregion
        #region Private & Public Methods
        /// <summary>
        /// Each call adds one more Diary control, so calling this twice shows two diaries.
        /// </summary>
        public void AddDiary()
        {
            Diary diary = new Diary();
            diary.AutoScroll = true;
            diary.InitData(_alert, this.Form);
            this.Controls.Add(diary);
        }
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here, and only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DiaryViewer
            // 
            this.AutoScroll = true;
            this.Size = new System.Drawing.Size(931, 600);
            this.Text = "Diario";
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
