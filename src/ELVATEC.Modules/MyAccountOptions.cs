/*
 * A user options panel that shows the logged-in user's stored date and number formats in combo
 * boxes and writes the chosen values back. InitData resolves the logon handler, checks the
 * session, loads the options object and fills both combos from enums before selecting the stored
 * strings. The options field is shared by saving and change tracking. Saving copies the selections
 * into options and saves that object; Cancel calls StartModule.
 */
using System;
using ELVATEC.Base.Enums;
using ELVATEC.Data;
using Gizmox.WebGUI.Forms;
using Unity;
using ELVATEC.BL;
using telnorix.Base;
using telnorix.WebGUI.Common;
using System.Collections.Generic;

namespace ELVATEC.Modules
{
	public class MyAccountOptions : BaseModule
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region WinForms Designer
		private System.ComponentModel.IContainer components = null;
		private Button btnCancel;
		private Button btnSave;
		private ComboBox cboNumberFormat;
		private ComboBox cboFirstDayOfWeek;
		private ComboBox cboDateFormat;
		private Label lblNumberFormat;
		private Label lblFirstDayOfWeek;
		private Label lblDateFormat;



		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyAccountOptions));
			this.btnCancel = new Button();
			this.btnSave = new Button();
			this.cboNumberFormat = new ComboBox();
			this.cboFirstDayOfWeek = new ComboBox();
			this.cboDateFormat = new ComboBox();
			this.lblNumberFormat = new Label();
			this.lblFirstDayOfWeek = new Label();
			this.lblDateFormat = new Label();
			this.SuspendLayout();
			//btnCancel
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//btnSave
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			//cboNumberFormat
			this.cboNumberFormat.AllowDrag = false;
			this.cboNumberFormat.BorderStyle = BorderStyle.Fixed3D;
			this.cboNumberFormat.FormattingEnabled = true;
			resources.ApplyResources(this.cboNumberFormat, "cboNumberFormat");
			this.cboNumberFormat.Name = "cboNumberFormat";
			this.cboNumberFormat.Visible = false;
			//cboFirstDayOfWeek
			this.cboFirstDayOfWeek.AllowDrag = false;
			this.cboFirstDayOfWeek.BorderStyle = BorderStyle.Fixed3D;
			this.cboFirstDayOfWeek.FormattingEnabled = true;
			resources.ApplyResources(this.cboFirstDayOfWeek, "cboFirstDayOfWeek");
			this.cboFirstDayOfWeek.Name = "cboFirstDayOfWeek";
			this.cboFirstDayOfWeek.Visible = false;
			//cboDateFormat
			this.cboDateFormat.AllowDrag = false;
			this.cboDateFormat.BorderStyle = BorderStyle.Fixed3D;
			this.cboDateFormat.FormattingEnabled = true;
			this.cboDateFormat.Items.AddRange(new object[] {
			"dd/mm/yyyy",
			"d/m/yy"
		});
			resources.ApplyResources(this.cboDateFormat, "cboDateFormat");
			this.cboDateFormat.Name = "cboDateFormat";
			//lblNumberFormat
			resources.ApplyResources(this.lblNumberFormat, "lblNumberFormat");
			this.lblNumberFormat.Name = "lblNumberFormat";
			this.lblNumberFormat.Visible = false;
			//lblFirstDayOfWeek
			resources.ApplyResources(this.lblFirstDayOfWeek, "lblFirstDayOfWeek");
			this.lblFirstDayOfWeek.Name = "lblFirstDayOfWeek";
			this.lblFirstDayOfWeek.Visible = false;
			//lblDateFormat
			resources.ApplyResources(this.lblDateFormat, "lblDateFormat");
			this.lblDateFormat.Name = "lblDateFormat";
			//MyAccountOptions
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lblDateFormat);
			this.Controls.Add(this.lblFirstDayOfWeek);
			this.Controls.Add(this.lblNumberFormat);
			this.Controls.Add(this.cboDateFormat);
			this.Controls.Add(this.cboFirstDayOfWeek);
			this.Controls.Add(this.cboNumberFormat);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.ResumeLayout(false);

		}
		#endregion

		public MyAccountOptions()
			: base()
		{
			this.Context.CurrentUICulture = VWGContext.Current.CurrentUICulture;

			//This call is required by the WinForms Designer.
			InitializeComponent();
		}

		protected override void InitData()
		{
			_loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
			_loggedUser.CheckSession();
			options = _loggedUser.CurrentUser.GetUserOptions();

			ComboBoxHelper.SetupDataSource<LocalDateFormats>(cboDateFormat);
			ComboBoxHelper.SelectStringValue(cboDateFormat, options.AccLocalDateFormat);

			// The number format combo is hidden but is still filled and preselected, so saving
			// writes back a value for it too.
			ComboBoxHelper.SetupDataSource<LocalNumberFormats>(cboNumberFormat);
			ComboBoxHelper.SelectStringValue(cboNumberFormat, options.AccLocalNumberFormat);
		}

		protected override void StartEdit()
		{
			base.StartEdit();
		}

		private ILogonHandler _loggedUser;
		private Base.Interfaces.IUserOptions options;

		private void SetUserOptions()
		{
			options.AccLocalDateFormat = cboDateFormat.SelectedItem.ToString();
			options.AccLocalNumberFormat = cboNumberFormat.SelectedItem.ToString();
		}

		protected override void PerformCustomSave(UnitOfWork context)
		{
			SetUserOptions();
			options.Save();
		}

		protected override bool IsDataChanged
		{
			get
			{
				// The non-short-circuit | runs options.IsDataChanged() even when the base already
				// reports a change.
				return base.IsDataChanged | options.IsDataChanged();
			}
		}

		protected override bool ValidateAll()
		{
			return true;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			ValidateAndSave(true);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			StartModule();
		}
	}
}
