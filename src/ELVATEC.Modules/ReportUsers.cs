/*
 * Shows a read-only grid of users sorted on the server, lets the viewer re-sort by clicking column
 * headers, adds presence text and an absence-reason icon to each status cell, and exports the
 * loaded list as a downloadable PDF. InitData resolves the logged-on user and options, sets the
 * default sort (last name, ascending) and calls RefreshData, which reloads the list from
 * ELVATEC.BL.Users.Get using the current sort column name and direction. Header clicks change the
 * shared sort state and call RefreshData again, and each rebinding fires DataBindingComplete,
 * which builds the per-row cell controls. The PDF export renders _usersList, so it keeps the order
 * of the last load.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web.UI;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using Gurock.SmartInspect;
using Unity;
using Microsoft.Reporting.WebForms;
using ELVATEC.BL;
using ELVATEC.BL.Helpers;
using ELVATEC.Base;
using ELVATEC.Base.Helpers;
using ELVATEC.Base.Interfaces;
using ELVATEC.Data;
using telnorix.Base;
using telnorix.EntityBase;
using telnorix.WebGUI.Common;
using telnorix.WebGUI.UIPanel;

namespace ELVATEC.Modules
{
    /// <summary>
    /// Modulo per la visalizza degli utenti
    /// </summary>
    public partial class ReportUsers : BaseModule
    {
        #region Fields
        private CultureInfo _cultureInfo;
        private ILogonHandler _loggedUser;
        private IUserOptions _options;
        private string _dateTimeFormat;
        private List<UsersItem> _usersList;
        /// <summary>
        /// InitData replaces this initial Descending with Ascending before the first load.
        /// </summary>
        private ListSortDirection _sortDirection = ListSortDirection.Descending;
        /// <summary>
        /// Its Name (the control name, such as "colLastName") is what Users.Get receives as the
        /// sort key.
        /// </summary>
        private DataGridViewColumn _sortColumn;
        #endregion

        #region CTor
        public ReportUsers()
        {
            // The captured culture is reused for every Users.Get call.
            this._cultureInfo = VWGContext.Current.CurrentUICulture;
            this.Context.CurrentUICulture = this._cultureInfo;

            InitializeComponent();
        }
        #endregion

        #region A metodo implementato per inizializzare il MVP UserControl.
        /// <summary>
        /// Inizializza i dati.
        /// </summary>
        protected override void InitData()
        {
            this._loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            // The session is checked before CurrentUser is read on the next line.
            this._loggedUser.CheckSession();
            this._options = this._loggedUser.CurrentUser.GetUserOptions();
            // For example, an AccLocalDateFormat of "dd/MM/yyyy" gives "dd/MM/yyyy HH:mm:ss".
            this._dateTimeFormat = string.Format("{0} HH:mm:ss", this._options.AccLocalDateFormat);

            // Must be set before RefreshData, which reads _sortColumn.Name.
            this._sortColumn = this.colLastName;
            this._sortDirection = ListSortDirection.Ascending;

            RefreshData();

            if (this.dgvUsers.Rows.Count > 0)
            {
                // The glyph is shown only when rows were loaded, matching the ascending default.
                this._sortColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                this.lblReportDate.Text = String.Format("Data generazione: {0}", DateTime.Now.ToString(this._dateTimeFormat));
            }
            else
            {
                this.lblReportDate.Text = String.Format("Nessun utente configurato.");
            }
        }
        #endregion

        #region B metodo implementato per attualizzare i dati del MVP UserControl.
        #endregion

        #region Events

        private void RefreshData()
        {
            // Sorting is done by the business layer; the whole list is fetched again on every
            // refresh rather than sorted in the grid.
            this._usersList = ELVATEC.BL.Users.Get(this._cultureInfo, this._sortColumn.Name, this._sortDirection);
            this.bsUsersList.DataSource = this._usersList;
            if (bsUsersList.Count > 0)
            {
                dgvUsers.DataSource = bsUsersList.DataSource;
                string userAgent = this.Context.HttpContext.Request.UserAgent;
                // Leaves room below the grid for the button plus 40 pixels of margin; for example,
                // a 500-pixel panel and a 23-pixel button give 437.
                ELVATEC.Base.Helpers.DataGridHelper.SetSize(this.dgvUsers, this.pnlUsers.Size.Height - (10 + this.btnPDF.Size.Height + 30), userAgent);

                // Keeps the export button 10 pixels below the grid's new bottom edge.
                int btnPDFLocationY = this.dgvUsers.Location.Y + this.dgvUsers.Height + 10;
                this.btnPDF.Location = new Point(this.btnPDF.Location.X, btnPDFLocationY);
            }

            // The export button is hidden when the grid has no rows.
            this.btnPDF.Visible = this.dgvUsers.Rows.Count > 0;
        }

        private void btnPDF_Click(object sender, EventArgs e)
        {
            GenerateReportPDF();
        }

        private void GenerateReportPDF()
        {
            LocalReport localReport = new LocalReport();
            localReport.ReportPath = string.Format("{0}Users.rdlc", ELVATEC.Base.Helpers.DirPathHelper.GetModelReportPath());

            ReportDataSource ds = new ReportDataSource();
            // In RDLC reports the data source is matched by this name against the dataset name
            // inside the report definition.
            ds.Name = "User";
            ds.Value = this._usersList;
            localReport.DataSources.Add(ds);

            string owner = string.Empty;
            owner = this._loggedUser.CurrentUser.UserRealName;
            // The owner parameter is passed only when the user has a non-empty real name.
            if (!string.IsNullOrEmpty(owner))
            {
                ReportParameter parameter = new ReportParameter("owner", owner);
                localReport.SetParameters(parameter);
            }

            // A new GUID per export gives each PDF its own file name, so repeated exports do not
            // overwrite one another.
            string pdfPath = string.Format("{0}users_{1}.pdf", ELVATEC.Base.Helpers.DirPathHelper.GetReportPath(), Guid.NewGuid().ToString());
            byte[] renderBytes = localReport.Render("PDF");
            using (FileStream fileStream = File.Create(pdfPath))
            {
                fileStream.Write(renderBytes, 0, renderBytes.Length);
            }

            if (!String.IsNullOrEmpty(pdfPath))
            {
                // The download starts only when the rendered file is found on disk; otherwise the
                // path is logged.
                if (File.Exists(pdfPath))
                {
                    DownloadGateway downloadGateway = new DownloadGateway(pdfPath);
                    downloadGateway.StartDownload(this);
                }
                else
                {
                    SiAuto.Main.LogError("Error: file does not exist:[{0}]", pdfPath);
                }
            }
            else
            {
                SiAuto.Main.LogError("Error: file path is empty:[{0}]", pdfPath);
            }
        }

        private void dgvUsers_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking the current sort column flips its direction; clicking another column keeps
            // the direction and moves the glyph. For example, from last name ascending, a click on
            // Email sorts by Email ascending, and a second click sorts it descending.
            var newColumn = ((DataGridView)sender).Columns[e.ColumnIndex];
            if (this._sortColumn == newColumn)
            {
                this._sortDirection = this._sortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            }
            else
            {
                this._sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            this._sortColumn = newColumn;
            RefreshData();
            this._sortColumn.HeaderCell.SortGlyphDirection = this._sortDirection == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
        }

        private void dgvUsers_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // One image handle is shared by the icons of every row.
            ImageResourceHandle resNotePadImg = new ImageResourceHandle("Common.notePadImg.png");

            ELVATEC.Data.User user = null;
            foreach (DataGridViewRow dataGridViewRow in this.dgvUsers.Rows)
            {
                // The hidden RefObject column carries the bound user object, read back here with
                // an as cast.
                user = dataGridViewRow.Cells[this.colRefObject.Index].Value as ELVATEC.Data.User;

                int colStatusIndex = this.colStatus.Index;
                DataGridViewCell dataGridViewCell = dataGridViewRow.Cells[colStatusIndex];
                DataGridViewCellPanel cellPanel = dataGridViewCell.Panel;

                // New controls are created for every row each time the data is rebound.
                PictureBox pbNotePad = new PictureBox();
                pbNotePad.Name = "pbxNotePad";
                pbNotePad.Image = resNotePadImg;
                pbNotePad.Size = new Size(18, dataGridViewCell.Size.Height);
                pbNotePad.SizeMode = PictureBoxSizeMode.CenterImage;
                pbNotePad.Click += new System.EventHandler(notePadClick);
                pbNotePad.Cursor = Gizmox.WebGUI.Forms.Cursors.Hand;
                // The click handler reads the user, and its absence reason, back from this Tag.
                pbNotePad.Tag = user;

                Label lblPresence = new Label();
                lblPresence.Tag = dataGridViewRow.Index;
                lblPresence.Text = "Presente";
                lblPresence.Dock = DockStyle.Fill;
                lblPresence.TextAlign = ContentAlignment.MiddleCenter;
                // Only a value of 1 counts as present; any other value shows the row as absent.
                if (user.usr_is_present == 1)
                {
                    lblPresence.Text = "Presente";
                    pbNotePad.Visible = false;
                    pbNotePad.Enabled = false;
                }
                else
                {
                    lblPresence.Text = "Assente";

                    // The note icon is shown and clickable only for absent users who have a
                    // recorded reason.
                    if (!string.IsNullOrEmpty(user.usr_absence_reason))
                    {
                        pbNotePad.Visible = true;
                        pbNotePad.Enabled = true;
                    }
                    else
                    {
                        pbNotePad.Visible = false;
                        pbNotePad.Enabled = false;
                    }
                }

                cellPanel.Controls.Add(lblPresence);
                cellPanel.Controls.Add(pbNotePad);
                cellPanel.BackColor = Color.Transparent;

                cellPanel.Tag = dataGridViewRow.Index;
                cellPanel.Visible = true;
                // Keeps the decorated status cell to a single column and row.
                dataGridViewCell.Colspan = 1;
                dataGridViewCell.Rowspan = 1;
            }
        }

        private void notePadClick(object sender, EventArgs e)
        {
            try
            {
                PictureBox pb = sender as PictureBox;
                var user = pb.Tag as ELVATEC.Data.User;
                // Presence and reason are checked again here, and any exception in the handler is
                // swallowed so a click never surfaces an error.
                if (user != null && user.usr_is_present == 0 && !string.IsNullOrEmpty(user.usr_absence_reason))
                {
                    NotificationHelper.ShowInfo(user.usr_absence_reason, null);
                }
            }
            catch
            {
                //ignore
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
