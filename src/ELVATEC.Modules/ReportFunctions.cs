/*
 * Shows a read-only grid of users assigned to functions, with a legend of the functions below it,
 * and exports the same list as a downloadable PDF. InitData resolves the logged user, sets the
 * date format and the default sort, then loads rows with RefreshData and builds the legend with
 * SetLegenda. Clicking a column header changes the sort fields and reloads the rows from
 * FunctionsUsers rather than sorting the grid in place. GenerateReportPDF reuses the loaded list
 * and the legend text, so it relies on InitData having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gurock.SmartInspect;
using Unity;
using Unity.Resolution;
using Microsoft.Reporting.WebForms;
using ELVATEC.BL;
using ELVATEC.Base.Helpers;
using ELVATEC.Data;
using telnorix.Base;
using telnorix.WebGUI.Common;
using ELVATEC.Base.Interfaces;

namespace ELVATEC.Modules
{
	public class ReportFunctions : BaseModule
	{
		private IContainer components;

		private Button btnPDF;

		private DataGridView dgvFunctionsUsers;

		private DataGridViewTextBoxColumn colId;

		private DataGridViewTextBoxColumn colMobileNumber;

		private DataGridViewTextBoxColumn colRefObject;

		private Label lblReportDate;

		private Panel pnlFunctionsUsers;

		private DataGridViewTextBoxColumn colFunctionId;

		private DataGridViewTextBoxColumn colUserId;

		private DataGridViewTextBoxColumn colFunction;

		private DataGridViewTextBoxColumn colUsername;

		private DataGridViewTextBoxColumn colUserlastname;

		private DataGridViewTextBoxColumn colUserPhone;

		private DataGridViewTextBoxColumn colUserEmail;

		private BindingSource bsFunctionUsers;

		private FlowLayoutPanel flpLegend;

		private DataGridViewTextBoxColumn colStatus;

		private CultureInfo _cultureInfo;

		private ILogonHandler _loggedUser;

		private IUserOptions _options;

		private string _dateTimeFormat;

		/// <summary>
		/// Last loaded rows. The grid and the PDF both use this list, so the PDF keeps the grid's
		/// current sort order.
		/// </summary>
		private List<ViewFuncionUser> _functionUsers;

		/// <summary>
		/// Plain-text legend: a header line, then one "short name, tab, =, tab, name" line per
		/// function. It is passed to the report as the legenda parameter.
		/// </summary>
		private string _reportLegenda;

		/// <summary>
		/// InitData overwrites this initial value with Ascending.
		/// </summary>
		private ListSortDirection _sortDirection = ListSortDirection.Descending;

		/// <summary>
		/// Column whose Name is sent to GetItemsForReport as the sort key. It must be set before
		/// RefreshData or a header click runs.
		/// </summary>
		private DataGridViewColumn _sortColumn;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
			btnPDF = new Button();
			dgvFunctionsUsers = new DataGridView();
			colFunctionId = new DataGridViewTextBoxColumn();
			colUserId = new DataGridViewTextBoxColumn();
			colFunction = new DataGridViewTextBoxColumn();
			colUserlastname = new DataGridViewTextBoxColumn();
			colUsername = new DataGridViewTextBoxColumn();
			colStatus = new DataGridViewTextBoxColumn();
			colUserPhone = new DataGridViewTextBoxColumn();
			colUserEmail = new DataGridViewTextBoxColumn();
			bsFunctionUsers = new BindingSource(components);
			colId = new DataGridViewTextBoxColumn();
			colMobileNumber = new DataGridViewTextBoxColumn();
			colRefObject = new DataGridViewTextBoxColumn();
			lblReportDate = new Label();
			pnlFunctionsUsers = new Panel();
			flpLegend = new FlowLayoutPanel();
			((ISupportInitialize)dgvFunctionsUsers).BeginInit();
			((ISupportInitialize)bsFunctionUsers).BeginInit();
			pnlFunctionsUsers.SuspendLayout();
			SuspendLayout();
			btnPDF.Location = new Point(755, 448);
			btnPDF.Name = "btnPDF";
			btnPDF.Size = new Size(75, 23);
			btnPDF.TabIndex = 3;
			btnPDF.Text = "PDF";
			btnPDF.Click += btnPDF_Click;
			dgvFunctionsUsers.AllowDrag = false;
			dgvFunctionsUsers.AllowDragTargetsPropagation = false;
			dgvFunctionsUsers.AllowUserToAddRows = false;
			dgvFunctionsUsers.AllowUserToDeleteRows = false;
			dgvFunctionsUsers.AllowUserToResizeRows = false;
			dgvFunctionsUsers.AutoGenerateColumns = false;
			dgvFunctionsUsers.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			dgvFunctionsUsers.BackgroundColor = SystemColors.Window;
			dgvFunctionsUsers.BorderStyle = BorderStyle.FixedSingle;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font("Tahoma", 8.25f);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.FormatProvider = new CultureInfo("it-IT");
			dataGridViewCellStyle.Padding = new Padding(5, 0, 0, 0);
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			dgvFunctionsUsers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			dgvFunctionsUsers.ColumnHeadersHeight = 28;
			dgvFunctionsUsers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dgvFunctionsUsers.Columns.AddRange(colFunctionId, colUserId, colFunction, colUserlastname, colUsername, colStatus, colUserPhone, colUserEmail);
			dgvFunctionsUsers.DataSource = bsFunctionUsers;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25f);
			dataGridViewCellStyle2.ForeColor = Color.Black;
			dataGridViewCellStyle2.FormatProvider = new CultureInfo("it-IT");
			dataGridViewCellStyle2.Padding = new Padding(5, 0, 0, 0);
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Window;
			dataGridViewCellStyle2.SelectionForeColor = Color.Black;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
			dgvFunctionsUsers.DefaultCellStyle = dataGridViewCellStyle2;
			dgvFunctionsUsers.Location = new Point(30, 70);
			dgvFunctionsUsers.MultiSelect = false;
			dgvFunctionsUsers.Name = "dgvFunctionsUsers";
			dgvFunctionsUsers.ReadOnly = true;
			dgvFunctionsUsers.RowHeadersVisible = false;
			dgvFunctionsUsers.RowTemplate.DefaultCellStyle.FormatProvider = new CultureInfo("it-IT");
			dgvFunctionsUsers.RowTemplate.Height = 25;
			dgvFunctionsUsers.RowTemplate.ReadOnly = true;
			dgvFunctionsUsers.RowTemplate.Resizable = DataGridViewTriState.True;
			dgvFunctionsUsers.ScrollBars = ScrollBars.Vertical;
			dgvFunctionsUsers.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;
			dgvFunctionsUsers.Size = new Size(800, 369);
			dgvFunctionsUsers.TabIndex = 0;
			dgvFunctionsUsers.VirtualMode = true;
			dgvFunctionsUsers.ColumnHeaderMouseClick += dgvUsers_ColumnHeaderMouseClick;
			colFunctionId.DataPropertyName = "ufn_key";
			colFunctionId.DefaultCellStyle = dataGridViewCellStyle3;
			colFunctionId.HeaderText = "ufn_key";
			colFunctionId.Name = "colFunctionId";
			colFunctionId.ReadOnly = true;
			colFunctionId.Visible = false;
			colFunctionId.Width = 5;
			colUserId.DataPropertyName = "usr_key";
			colUserId.DefaultCellStyle = dataGridViewCellStyle4;
			colUserId.HeaderText = "usr_key";
			colUserId.Name = "colUserId";
			colUserId.ReadOnly = true;
			colUserId.Visible = false;
			colUserId.Width = 5;
			colFunction.DataPropertyName = "spf_short_name";
			colFunction.DefaultCellStyle = dataGridViewCellStyle5;
			colFunction.HeaderText = "Funzione";
			colFunction.Name = "colFunction";
			colFunction.ReadOnly = true;
			colFunction.Width = 70;
			colUserlastname.DataPropertyName = "usr_lastname";
			colUserlastname.DefaultCellStyle = dataGridViewCellStyle6;
			colUserlastname.HeaderText = "Cognome";
			colUserlastname.Name = "colUserlastname";
			colUserlastname.ReadOnly = true;
			colUsername.DataPropertyName = "usr_firstname";
			colUsername.DefaultCellStyle = dataGridViewCellStyle7;
			colUsername.HeaderText = "Nome";
			colUsername.Name = "colUsername";
			colUsername.ReadOnly = true;
			colStatus.DataPropertyName = "Status";
			colStatus.DefaultCellStyle = dataGridViewCellStyle8;
			colStatus.HeaderText = "Stato";
			colStatus.Name = "colStatus";
			colStatus.ReadOnly = true;
			colUserPhone.DataPropertyName = "usr_mobile_number";
			colUserPhone.DefaultCellStyle = dataGridViewCellStyle9;
			colUserPhone.HeaderText = "Telefono";
			colUserPhone.Name = "colUserPhone";
			colUserPhone.ReadOnly = true;
			colUserPhone.SortMode = DataGridViewColumnSortMode.NotSortable;
			colUserEmail.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colUserEmail.DataPropertyName = "usr_email";
			colUserEmail.DefaultCellStyle = dataGridViewCellStyle10;
			colUserEmail.HeaderText = "Email";
			colUserEmail.Name = "colUserEmail";
			colUserEmail.ReadOnly = true;
			colUserEmail.SortMode = DataGridViewColumnSortMode.NotSortable;
			bsFunctionUsers.DataSource = typeof(ViewFuncionUser);
			colId.DataPropertyName = "IDFunction";
			colId.DefaultCellStyle = dataGridViewCellStyle11;
			colId.HeaderText = "ID";
			colId.Name = "colId";
			colId.Visible = false;
			colId.Width = 5;
			colMobileNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			colMobileNumber.DataPropertyName = "Users";
			colMobileNumber.DefaultCellStyle = dataGridViewCellStyle12;
			colMobileNumber.HeaderText = "Utenti";
			colMobileNumber.Name = "colMobileNumber";
			colRefObject.DataPropertyName = "RefObject";
			colRefObject.DefaultCellStyle = dataGridViewCellStyle13;
			colRefObject.HeaderText = "RefObject";
			colRefObject.Name = "colRefObject";
			colRefObject.Visible = false;
			colRefObject.Width = 5;
			lblReportDate.Dock = DockStyle.Bottom;
			lblReportDate.Location = new Point(0, 369);
			lblReportDate.Name = "lblReportDate";
			lblReportDate.Padding = new Padding(30, 30, 0, 0);
			lblReportDate.Size = new Size(888, 70);
			lblReportDate.TabIndex = 4;
			lblReportDate.Text = "-";
			lblReportDate.TextAlign = ContentAlignment.MiddleLeft;
			pnlFunctionsUsers.AutoScroll = true;
			pnlFunctionsUsers.Controls.Add(flpLegend);
			pnlFunctionsUsers.Controls.Add(btnPDF);
			pnlFunctionsUsers.Controls.Add(dgvFunctionsUsers);
			pnlFunctionsUsers.Controls.Add(lblReportDate);
			pnlFunctionsUsers.Dock = DockStyle.Top;
			pnlFunctionsUsers.Location = new Point(0, 0);
			pnlFunctionsUsers.Name = "pnlFunctionsUsers";
			pnlFunctionsUsers.Size = new Size(888, 607);
			pnlFunctionsUsers.TabIndex = 5;
			flpLegend.Location = new Point(30, 512);
			flpLegend.Name = "flpLegend";
			flpLegend.Size = new Size(746, 53);
			flpLegend.TabIndex = 2;
			base.AutoScroll = true;
			base.AutoSize = true;
			base.Controls.Add(pnlFunctionsUsers);
			base.Size = new Size(888, 607);
			base.Text = "Funzioni";
			((ISupportInitialize)dgvFunctionsUsers).EndInit();
			((ISupportInitialize)bsFunctionUsers).EndInit();
			pnlFunctionsUsers.ResumeLayout(performLayout: false);
			ResumeLayout(performLayout: false);
		}

		public ReportFunctions()
		{
			// The UI culture is taken from the current context before the controls are built.
			this._cultureInfo = VWGContext.Current.CurrentUICulture;
			base.Context.CurrentUICulture = this._cultureInfo;
			this.InitializeComponent();
		}

		protected override void InitData()
		{
			this._loggedUser = UnityContainerExtensions.Resolve<ILogonHandler>(UnityHelper.Container, new ResolverOverride[0]);
			this._loggedUser.CheckSession();
			this._options = this._loggedUser.CurrentUser.GetUserOptions();
			// For example, a local format of "dd/MM/yyyy" gives "dd/MM/yyyy HH:mm:ss" for the
			// generation timestamp.
			this._dateTimeFormat = $"{this._options.AccLocalDateFormat} HH:mm:ss";
			this._sortColumn = colFunction;
			this._sortDirection = ListSortDirection.Ascending;
			this.RefreshData();
			this.SetLegenda();
			// The sort glyph and the generation date appear only when rows were loaded.
			if (dgvFunctionsUsers.Rows.Count > 0)
			{
				_sortColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
				lblReportDate.Text = string.Format("Data generazione: {0}", $"{DateTime.Now.ToString(this._dateTimeFormat)}");
			}
			else
			{
				lblReportDate.Text = string.Format("Nessuna funzione configurata.");
			}
		}

		/// <summary>
		/// Questa metodo aggiorna, in dinamico, il testo nella legenda con le funzioni caricate
		/// Il testo della legenda viene inserito nel parametro report LEGENDA
		/// </summary>
		private void SetLegenda()
		{
			// Functions are read sorted by the COLFUNCTION key, so the legend order does not
			// follow the grid's sort.
			List<SystemPPCFunction> list = FunctionsUsers.GetFunction("COLFUNCTION", ListSortDirection.Ascending);
			// Fixed widths of the short-name label and the full-name label. Each pair fills one 30
			// px legend row.
			int num = 30;
			int num2 = 620;
			_reportLegenda = $"{Environment.NewLine}Funzioni di protezione civile{Environment.NewLine}";
			foreach (SystemPPCFunction item in list)
			{
				Label label = new Label();
				label.Text = $"{item.spf_short_name} = ";
				label.TextAlign = ContentAlignment.MiddleCenter;
				label.AutoSize = false;
				label.Size = new Size(num, 30);
				Label label2 = new Label();
				label2.Text = item.spf_name;
				label2.TextAlign = ContentAlignment.MiddleLeft;
				label2.AutoSize = false;
				label2.Size = new Size(num2, 30);
				flpLegend.Controls.Add(label);
				flpLegend.Controls.Add(label2);
				_reportLegenda += $"{item.spf_short_name}\t=\t{item.spf_name}{Environment.NewLine}";
			}
			// For example, four functions give a 120 x 650 legend.
			int height = 30 * list.Count;
			int width = num + num2;
			flpLegend.Size = new Size(width, height);
			// The legend is placed 10 px under the PDF button. This depends on RefreshData having
			// moved the button already.
			flpLegend.Location = new Point(flpLegend.Location.X, btnPDF.Location.Y + btnPDF.Height + 10);
		}

		private void RefreshData()
		{
			this._functionUsers = FunctionsUsers.GetItemsForReport(this._sortColumn.Name, this._sortDirection);
			this.bsFunctionUsers.DataSource = this._functionUsers;
			if (this.bsFunctionUsers.Count > 0)
			{
				this.dgvFunctionsUsers.DataSource = this.bsFunctionUsers.DataSource;
				// Row height plus one pixel, presumably to allow for the grid line.
				int height = this.dgvFunctionsUsers.Rows[0].Height + 1;
				string userAgent = base.Context.HttpContext.Request.UserAgent;
				// For example, a 28 px header, a 25 px row and a block size of 10 give 28 + 10 ×
				// 26 = 288 px.
				int num = this.dgvFunctionsUsers.ColumnHeadersHeight + this.dgvFunctionsUsers.VirtualBlockSize * height;
				DataGridHelper.SetSize(this.dgvFunctionsUsers, num, userAgent);
				// The button follows the resized grid, 10 px below it.
				int num2 = this.dgvFunctionsUsers.Location.Y + this.dgvFunctionsUsers.Height + 10;
				this.btnPDF.Location = new Point(this.btnPDF.Location.X, num2);
			}
			// With no rows the export button is hidden, so an empty report cannot be requested.
			this.btnPDF.Visible = (this.dgvFunctionsUsers.Rows.Count > 0);
		}

		private void btnPDF_Click(object sender, EventArgs e)
		{
			this.GenerateReportPDF();
		}

		private void GenerateReportPDF()
		{
			LocalReport localReport = new LocalReport();
			// The data source name must match the dataset name used inside FunctionUsers.rdlc.
			localReport.ReportPath = $"{DirPathHelper.GetModelReportPath()}FunctionUsers.rdlc";
			ReportDataSource dataSource = new ReportDataSource
			{
				Name = "FunctionUsers",
				Value = this._functionUsers
			};
			localReport.DataSources.Add(dataSource);
			string text = string.Empty;
			text = this._loggedUser.CurrentUser.UserRealName;
			// The owner and legenda parameters are set only when non-empty, so the report's own
			// defaults apply otherwise.
			if (!string.IsNullOrEmpty(text))
			{
				ReportParameter parameter = new ReportParameter("owner", text);
				localReport.SetParameters(parameter);
			}
			if (!string.IsNullOrEmpty(_reportLegenda))
			{
				ReportParameter parameter2 = new ReportParameter("legenda", _reportLegenda);
				localReport.SetParameters(parameter2);
			}
			// A GUID in the file name stops concurrent exports from overwriting each other in the
			// shared report folder.
			string path = $"{DirPathHelper.GetReportPath()}usersfunction_{Guid.NewGuid().ToString()}.pdf";
			byte[] bytes = localReport.Render("PDF");
			using (FileStream fileStream = System.IO.File.Create(path))
			{
				fileStream.Write(bytes, 0, bytes.Length);
			}
			if (!string.IsNullOrEmpty(path))
			{
				// The download starts only if the file is on disk; otherwise the path is logged
				// through SmartInspect.
				if (System.IO.File.Exists(path))
				{
					DownloadGateway downloadGateway = new DownloadGateway(path);
					downloadGateway.StartDownload(this);
				}
				else
				{
					SiAuto.Main.LogError("Error: file does not exist:[{0}]", path);
				}
			}
			else
			{
				SiAuto.Main.LogError("Error: file path is empty:[{0}]", path);
			}
		}

		private void dgvUsers_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			DataGridView dataGridView = (DataGridView)sender;
			DataGridViewColumn classificationColumn = dataGridView.Columns[e.ColumnIndex];
			// The phone and email columns are NotSortable, so clicks on their headers do nothing.
			if (classificationColumn.SortMode != DataGridViewColumnSortMode.NotSortable)
			{
				// Clicking the same column again flips the direction. A new column keeps the
				// current direction and clears the old column's glyph.
				if (_sortColumn == classificationColumn)
				{
					_sortDirection = ((_sortDirection != ListSortDirection.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending);
				}
				else
				{
					_sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
				}
				_sortColumn = classificationColumn;
				RefreshData();
				// The glyph is set after the reload so it matches the direction used for the
				// query.
				_sortColumn.HeaderCell.SortGlyphDirection = ((_sortDirection == ListSortDirection.Ascending) ? SortOrder.Ascending : SortOrder.Descending);
			}
		}
	}
}
