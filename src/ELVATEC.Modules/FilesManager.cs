/*
 * Lets a user browse, open, download, create, edit and delete the folders and files of one stored
 * tree, whose root is chosen from the menu entry that started the module. StartModule sets _rootID
 * and _selectedFolder, and InitData relies on that: with _rootID still 0 it shows an error instead
 * of loading anything. GetFolderData rebuilds both the breadcrumb links and the grid rows for one
 * folder, and every navigation path (breadcrumb, grid click, double click, dialog close, delete)
 * moves _selectedFolder and calls it again. Deletion is two-step: the row id waits in
 * _itemToDelete until the confirm box answers. Icon handles double as row state, since several
 * handlers compare cell values by reference with the same icon fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ELVATEC.BL;
using ELVATEC.Data;
using Gizmox.WebGUI.Forms;
using telnorix.Application.MenuBase.Interfaces;
using ELVATEC.Base.Common;
using EventHandler = System.EventHandler;
using Exception = System.Exception;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;
using Gizmox.WebGUI.Common.Resources;
using ELVATEC.Base.Helpers;
using telnorix.Base;
using Unity;

namespace ELVATEC.Modules
{
    public partial class FilesManager : BaseModule
    {
        /// <summary>
        /// Resolved in InitData; the handlers that open EditFile, write diary entries or check the
        /// user read it, so they assume InitData has run.
        /// </summary>
        private ILogonHandler _loggedUser;
        private IUserOptions _options;
        /// <summary>
        /// Format string from the user's options, placed inside "{0:...}" when each row's
        /// last-modify date is turned into text.
        /// </summary>
        private string _dateformat;
        /// <summary>
        /// Key of the row waiting for delete confirmation; 0 means nothing is pending, and
        /// DeleteFile does nothing while it is 0.
        /// </summary>
        private int _itemToDelete;
        private bool _userCanEdit;//Indica se l’utente connesso può modificare i dati presenti
        /// <summary>
        /// Capability id passed to Capabilities.Check in InitData; the result sets _userCanEdit.
        /// </summary>
        private int _appFunction = 40;
        #region icon

        /// <summary>
        /// These handles are created once and reused for every row, so comparing a cell value with
        /// blankImg or upFolder is a reference check on these exact instances; a fresh handle with
        /// the same resource name would not match.
        /// </summary>
        private ImageResourceHandle newFile = new ImageResourceHandle("Common.new_file.gif");
        private ImageResourceHandle newFolder = new ImageResourceHandle("Common.new_folder.png");
        private ImageResourceHandle folder = new ImageResourceHandle("Common.folder-open.png");
        private ImageResourceHandle blankImg = new ImageResourceHandle("Common.blank.png");
        private ImageResourceHandle upFolder = new ImageResourceHandle("Common.up_folder.png");
        private ImageResourceHandle editFile = new ImageResourceHandle("Common.edit_file.gif");
        private ImageResourceHandle editFolder = new ImageResourceHandle("Common.edit_folder.gif");
        private ImageResourceHandle dnlFile = new ImageResourceHandle("Common.dnload.png");
        private ImageResourceHandle openUrl = new ImageResourceHandle("Common.openUrl.png");
        private ImageResourceHandle deleteFile = new ImageResourceHandle("Common.garbage.png");
        private ImageResourceHandle viewFile = new ImageResourceHandle("Common.view.gif");
        
        #endregion

        /// <summary>
        /// Kept from StartModule; its MenuEntryDefinition custom data is what picks the root
        /// folder.
        /// </summary>
        private IAppMenuItem _menuItem;
        /// <summary>
        /// Key of the tree's top folder: 1 or 2 depending on the menu entry, or 0 when the entry
        /// matched neither, which blocks loading in InitData.
        /// </summary>
        private int _rootID;
        /// <summary>
        /// Folder that new files and folders are created under; navigation handlers move it, and
        /// only when a folder is reached.
        /// </summary>
        private int _selectedFolder;

        public FilesManager()
        {
            InitializeComponent();

            // These styles replace the ones set up in the designer. Name, date and description end
            // up sharing the same textStyle instance, so any later change to one of those columns'
            // DefaultCellStyle changes all three.
            DataGridViewCellStyle centerStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.TopCenter };
            DataGridViewCellStyle textStyle = new DataGridViewCellStyle() { WrapMode = DataGridViewTriState.True, Alignment = DataGridViewContentAlignment.TopLeft };
            // Rows grow to fit their content, which together with the wrapping text style lets
            // long descriptions span several lines.
            dgvFileAndFolder.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            colType.DefaultCellStyle = centerStyle;
            colDelete.DefaultCellStyle = centerStyle;
            colDnload.DefaultCellStyle = centerStyle;
            colEdit.DefaultCellStyle = centerStyle;
            colName.DefaultCellStyle = textStyle;
            colDate.DefaultCellStyle = textStyle;
            colDesc.DefaultCellStyle = textStyle;
        }

        public override void StartModule(IAppMenuItem menuItem)
        {
            _menuItem = menuItem;

            #region set root path
            // A menu entry whose definition is not a MenuEntryDefinition makes the cast throw; the
            // catch only logs, so _rootID stays as it was and InitData later reports the error.
            try
            {
                // When CustomData is not a MenuItem the "as" yields null, nothing is set, and
                // _rootID stays 0.
                var mnu = ((ELVATEC.Base.Common.MenuEntryDefinition)_menuItem.MenuEntryDefinition).CustomData as ELVATEC.Data.MenuItem;
                if (mnu != null)
                {
                    if (mnu.smi_key == (int)ModuleId.MODELLI)
                    {
                        _rootID = 1;
                        this.Text = RootID.MODELLI.GetDescription();
                    }
                    else if (mnu.smi_key == (int)ModuleId.PIANOPROTEZIONECIVILE)
                    {
                        _rootID = 2;
                        this.Text = RootID.PIANOPROTEZIONECIVILE.GetDescription();
                    }
                    // Navigation starts at the tree's top folder. An smi_key matching neither
                    // module still reaches this line and copies whatever _rootID already holds.
                    _selectedFolder = _rootID;
                }
            }
            catch (Exception e)
            {
                Gurock.SmartInspect.SiAuto.Main.LogException(e);
            }
            #endregion

            // Root and title are set before the base start runs.
            base.StartModule(menuItem);
        }

        protected override void InitData()
        {
            _loggedUser = telnorix.Base.UnityHelper.Container.Resolve<ILogonHandler>();
            // Session is checked before the current user's id and options are read below.
            _loggedUser.CheckSession();

            #region usercanedit
            _userCanEdit = Capabilities.Check(_loggedUser.CurrentUser.UserID, _appFunction);
            // Users without the capability do not see the create buttons; GetFolderData also hides
            // the delete column and shows the view icon instead of edit for them.
            pbxNewFile.Visible = _userCanEdit;
            pbxNewFolder.Visible = _userCanEdit;
            #endregion

            _options = _loggedUser.CurrentUser.GetUserOptions();
            _dateformat = _options.AccLocalDateFormat;

            #region set picture new file/folder
            pbxNewFile.Image = newFile;
            pbxNewFolder.Image = newFolder;
            #endregion

            colType.Width = 50;
            colEdit.Width = 50;
            colDnload.Width = 50;
            colDelete.Width = 50;

            // colDate's DefaultCellStyle is the textStyle shared with name and description, so
            // this Format is set on all three. The date text is already built with _dateformat in
            // GetFolderData.
            colDate.DefaultCellStyle.Format = _options.AccLocalDateFormat;
            // Only a key chosen in StartModule is loaded; 0 means the menu entry matched no known
            // tree.
            if (_rootID > 0)
            {
                GetFolderData(_rootID);
            }
            else
            {
                ELVATEC.BL.Helpers.NotificationHelper.ShowError("Nessun file trovato...");
                Console.WriteLine("_rootID non può essere 0 (zero)");
            }
        }

        protected override void StartEdit()
        {
            base.StartEdit();
        }

        #region NAVIGAZIONE CARTELLE

        /// <summary>
        /// Cambia cartella attiva
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rootF_Click(object sender, EventArgs e)
        {
            // The Tag holds the key of the clicked breadcrumb folder, set in GetFolderData. If the
            // sender is not a LinkLabel or the Tag is not an int, the swallowed exception leaves
            // id at _rootID, so the click falls back to the top folder.
            LinkLabel label = sender as LinkLabel;
            int id = _rootID;
            try
            {
                id = (int)label.Tag;
            }
            catch { }

            _selectedFolder = id;
            GetFolderData(id);
        }

        /// <summary>
        /// Carica i dati della cartella selezionata
        /// </summary>
        /// <param name="rootID">cartella da caricare</param>
        private void GetFolderData(int rootID)
        {
            try
            {
                using (UnitOfWork context = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    #region path navigation (breadcrumb)
                    // The breadcrumb is rebuilt from scratch on every load, so old links and their
                    // handlers are dropped.
                    flpNavigation.Controls.Clear();
                    LinkedList<FileAndFolder> pathParent = new LinkedList<FileAndFolder>();
                    // The parent chain is read through its own short-lived UnitOfWork, separate
                    // from the one used for the grid rows.
                    using (UnitOfWork cntx = UnityHelper.Container.Resolve<UnitOfWork>())
                    {
                        cntx.FileAndFolderRepository.GetParents(rootID, ref pathParent);
                    }

                    foreach (var item in pathParent)
                    {
                        // Every ancestor becomes a clickable link followed by a bold backslash
                        // separator; the folder being shown is added as a bold label with no link
                        // and no separator.
                        if (item.tff_key != rootID)
                        {
                            LinkLabel label = new LinkLabel();
                            label.Text = item.tff_name;
                            label.Tag = item.tff_key;
                            label.AutoSize = true;
                            label.Click += new EventHandler(rootF_Click);
                            flpNavigation.Controls.Add(label);

                            Label separator = new Label();
                            separator.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size, System.Drawing.FontStyle.Bold);
                            separator.Text = @"\";
                            separator.AutoSize = true;
                            flpNavigation.Controls.Add(separator);
                        }
                        else
                        {
                            Label topFolder = new Label();
                            topFolder.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size, System.Drawing.FontStyle.Bold);
                            topFolder.Text = string.Format("{0}", item.tff_name);
                            topFolder.AutoSize = true;
                            flpNavigation.Controls.Add(topFolder);
                        }
                    }
                    #endregion

                    #region load datagrid data
                    // Rows are collected into a plain list and bound directly, replacing the
                    // designer's BindingSource.
                    List<FileManagerItem> src = new List<FileManagerItem>();

                    //almeno uno per visualizzare le intestazioni della colonna
                    FileAndFolder root = context.FileAndFolderRepository.GetByID(rootID);
                    // Only a folder that has a parent gets the ".." row. Its ID is the current
                    // folder and its ParentId is the folder above, which the click handlers use:
                    // showing folder 5 under folder 1, clicking the ".." icon reloads folder 1. If
                    // no record comes back, reading tff_parent_id throws, the catch below logs it,
                    // and the grid keeps its old rows while the breadcrumb has already been
                    // rebuilt.
                    if (root.tff_parent_id > 0)
                    {
                        src.Add(new FileManagerItem()
                        {
                            ID = root.tff_key,
                            TypeId = root.tff_type,
                            ParentId = root.tff_parent_id,
                            Type = upFolder,
                            Name = "..",
                            LastModify = string.Empty,
                            Description = "",
                            Editable = blankImg,
                            Downloadable = blankImg,
                            Eraseable = blankImg
                        });
                    }

                    // Only direct children of the shown folder are listed, sorted by type and then
                    // by key.
                    var fileAndFolders = context.FileAndFolderRepository
                        .Get(x => x.tff_parent_id == rootID)
                        .OrderByDescending(q => q.tff_type) //la cartella "deve" stare in alto
                        .ThenBy(q => q.tff_key); //insertOrder

                    foreach (var item in fileAndFolders)
                    {
                        ImageResourceHandle type = null;

                        // Uploaded files get an icon picked from their stored path; every other
                        // link type gets the generic url icon. Folders later replace this with the
                        // folder icon.
                        if (item.tff_file_type == (int)UrlTypes.UPLOADED)
                        {
                            type = FileUtility.GetFilePicture(item.tff_url);
                        }
                        else
                        {
                            type = new ImageResourceHandle("Common.url.png");
                        }

                        // Edit and download icons depend on the item: folders get the folder edit
                        // icon and files the file one, while uploaded files get the download icon
                        // and other links the open-link icon.
                        var edit = item.tff_type == (int)FileAndFolderTypes.FOLDER ? editFolder : editFile;
                        var dwnl = item.tff_file_type == (int)UrlTypes.UPLOADED ? dnlFile : openUrl;

                        // Action cells hold icons, not flags, and CellClick treats blankImg as "no
                        // action". The download cell is blank for folders and for files with no
                        // url. Users who cannot edit get the view icon and a blank delete cell.
                        src.Add(new FileManagerItem()
                        {
                            ID = item.tff_key,
                            TypeId = item.tff_type,
                            ParentId = item.tff_parent_id,
                            Type = item.tff_type == (int)FileAndFolderTypes.FOLDER ? folder : type,
                            Name = item.tff_name,
                            LastModify = string.Format("{0:" + _dateformat + "}", item.tff_date_last_modify),
                            Description = item.tff_description,
                            Editable = _userCanEdit ? edit : viewFile,
                            Downloadable = item.tff_type == (int)FileAndFolderTypes.FILE && item.tff_url != null ? dwnl : blankImg,
                            Eraseable = _userCanEdit ? deleteFile : blankImg,
                        });
                    }

                    // Unbinding first means an empty folder leaves no stale rows behind the hidden
                    // grid.
                    dgvFileAndFolder.DataSource = null;
                    // The list is empty only when the folder has no children and no ".." row, i.e.
                    // an empty top folder; then the grid is hidden.
                    if (src.Count() > 0)
                    {
                        dgvFileAndFolder.Visible = true;
                        dgvFileAndFolder.DataSource = src;

                        // The grid is sized through DataGridHelper with 500 and the request's user
                        // agent, which requires a live HTTP context.
                        string userAgent = this.Context.HttpContext.Request.UserAgent;
                        DataGridHelper.SetSize(dgvFileAndFolder, 500, userAgent);

                        // Hiding the delete column keeps users who cannot edit from clicking it,
                        // even though its cells are already blank for them.
                        colDelete.Visible = _userCanEdit;
                    }
                    else
                    {
                        dgvFileAndFolder.Visible = false;
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading is only written to the console.
                Console.WriteLine(ex.Message);
            }

            // Runs after both success and failure, so it reports whatever rows the grid holds at
            // that point.
            Console.WriteLine(string.Format("fileManagerItems.count = {0}", dgvFileAndFolder.Rows.Count));
        }

        #endregion

        /// <summary>
        /// Evento sull'end dialog ...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmAction(object sender, EventArgs e)
        {
            // The confirm box shown from CellClick is the sender. Yes runs the pending delete; any
            // other answer clears _itemToDelete so a later confirm cannot act on a stale id.
            Form messageBox = (Form)sender;
            if(messageBox.DialogResult == DialogResult.Yes)
                DeleteFile();
            else
                _itemToDelete = 0;
        }

        #region CREA NUOVI FILE E CARTELLE

        private void pbxNewFolder_Click(object sender, EventArgs e)
        {
            // The new folder is created under _selectedFolder, which is the last folder navigated
            // to or clicked in the grid.
            FileAndFolder edtItem = new FileAndFolder();
            edtItem.tff_type = (short)FileAndFolderTypes.FOLDER;
            edtItem.tff_parent_id = _selectedFolder;

            // The dialog gets the tree root, the new item, the user and the edit right; the
            // FormClosed handler reloads the grid when it closes with OK.
            EditFile editFileDialog = new EditFile(_rootID, edtItem, _loggedUser, _userCanEdit);
            editFileDialog.FormClosed += new Form.FormClosedEventHandler(this.editFileDialog_FormClosed);
            editFileDialog.ShowDialog();
        }

        private void pbxNewFile_Click(object sender, EventArgs e)
        {
            // Same as creating a folder, but marked as a file.
            FileAndFolder edtItem = new FileAndFolder();
            edtItem.tff_type = (short)FileAndFolderTypes.FILE;
            edtItem.tff_parent_id = _selectedFolder;

            EditFile editFileDialog = new EditFile(_rootID, edtItem, _loggedUser, _userCanEdit);
            editFileDialog.FormClosed += new Form.FormClosedEventHandler(this.editFileDialog_FormClosed);
            editFileDialog.ShowDialog();
        }

        private void editFileDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Shared by the create and edit dialogs. Nothing reloads unless the dialog closed with
            // OK.
            Form from = sender as Form;
            var editFile = (EditFile)sender;
            if (from.DialogResult == DialogResult.OK)
            {
                int id = 0;
                // After saving a file the view shows the folder holding it. After saving a folder
                // the view moves into that folder, so creating a folder also navigates into it.
                if (editFile.EditedFileOrFolder.tff_type == (short)FileAndFolderTypes.FILE)
                {
                    id = editFile.EditedFileOrFolder.tff_parent_id;
                }
                else
                {
                    id = editFile.EditedFileOrFolder.tff_key;
                }

                _selectedFolder = id;
                GetFolderData(id);
            }
        }

        #endregion

        #region DATAGRID EVENTS

        /// <summary>
        /// Evento su datagridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvFileAndFolder_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The row is read before any check of e.RowIndex or e.ColumnIndex; any exception
                // here ends in the catch below.
                DataGridViewRow selectedRow = this.dgvFileAndFolder.Rows[e.RowIndex];
                // Cells are indexed by TableField values, so those values must line up with the
                // column order set in the designer.
                int id = (int)selectedRow.Cells[(int)TableField.ID].Value;

                using (UnitOfWork context = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    // The item is reloaded from the repository rather than built from the row, so
                    // the dialog and the delete prompt see stored data.
                    var selectedItem = context.FileAndFolderRepository.GetByID(id);
                    // Clicking any cell of a folder row, including the ".." row, makes that folder
                    // the target for new items.
                    if (selectedItem.tff_type == (int)FileAndFolderTypes.FOLDER)
                        _selectedFolder = id;

                    if (e.ColumnIndex == colEdit.Index)
                    {
                        // A blank edit cell is only the ".." row; users without edit rights have
                        // the view icon and still open the dialog, with _userCanEdit passed along.
                        if (selectedRow.Cells[colEdit.Index].Value == blankImg) { return; }
                        EditFile editFileDialog = new EditFile(_rootID, selectedItem, _loggedUser, _userCanEdit);
                        editFileDialog.FormClosed += new Form.FormClosedEventHandler(this.editFileDialog_FormClosed);
                        editFileDialog.ShowDialog();
                    }
                    else if (e.ColumnIndex == colDnload.Index)
                    {
                        // A blank download cell marks folders, the ".." row and files with no url.
                        if (selectedRow.Cells[colDnload.Index].Value == blankImg) { return; }
                        if (selectedItem.tff_type == (int)FileAndFolderTypes.FILE)
                            DownloadFile(selectedItem.tff_key);
                    }
                    else if (e.ColumnIndex == colDelete.Index)
                    {
                        // Delete cells are blank for the ".." row and for users without edit
                        // rights.
                        if (selectedRow.Cells[colDelete.Index].Value == blankImg) { return; }

                        var opMessage = selectedItem.tff_type == (int)FileAndFolderTypes.FOLDER ? "la cartella" : "il file";
                        // The id is held until ConfirmAction receives the answer; the confirm call
                        // only registers the callback and returns.
                        _itemToDelete = id;
                        ELVATEC.BL.Helpers.NotificationHelper.ShowConfirm(string.Format("Sicuro di voler cancellare {0}?",opMessage)
                                                                        ,new EventHandler(this.ConfirmAction)
                                                                        ,this.Text,MessageBoxButtons.YesNo);
                    }
                    else if (e.ColumnIndex == colType.Index)
                    {
                        // Clicking the type icon of a file does nothing; only folders navigate.
                        if (selectedItem.tff_type == (int)FileAndFolderTypes.FOLDER)
                        {
                            // The ".." row is recognised by its icon instance. Its ParentId cell
                            // holds the folder above, which becomes the new target and the folder
                            // to load.
                            bool isTopFolder = selectedRow.Cells[colType.Index].Value == upFolder;
                            int upFolderID = (int)selectedRow.Cells[colParentID.Index].Value;
                            if (isTopFolder)
                            {
                                _selectedFolder = upFolderID;
                                GetFolderData(upFolderID);
                            }
                            else
                                GetFolderData(id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Evento DoubleClick su riga datagridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvFileAndFolder_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double clicks carry a negative row index and are ignored.
            if (e.RowIndex < 0) { return; }
            DataGridViewRow selectedRow = this.dgvFileAndFolder.Rows[e.RowIndex];
            // All three values come from the hidden columns, so no repository lookup is needed
            // here.
            int id = (int)selectedRow.Cells[(int)TableField.ID].Value,
                type = (int)selectedRow.Cells[(int)TableField.TypeId].Value,
                parentID = (int)selectedRow.Cells[(int)TableField.ParentID].Value;
            // Reference check against the shared upFolder handle, as in CellClick.
            bool isTopFolder = selectedRow.Cells[(int)TableField.Type].Value == upFolder;

            if(type == (int)FileAndFolderTypes.FOLDER)
            {
                // For the ".." row the target first becomes the current folder and is then
                // replaced with its parent.
                _selectedFolder = id;
                if (isTopFolder)
                {
                    _selectedFolder = parentID;
                    GetFolderData(parentID);
                }
                else
                    GetFolderData(id);
            }
            else
            {
                //apertura file o link
                DownloadFile(id);
            }
        }

        #endregion

        /// <summary>
        /// Apre il link o scarica il file selezionato
        /// </summary>
        /// <param name="fileId"></param>
        private void DownloadFile(int fileId)
        {
            // The record is loaded in its own UnitOfWork, which is disposed before the file or
            // link is used. If no record comes back, nothing happens.
            FileAndFolder file = null;
            using (UnitOfWork cntx = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                file = cntx.FileAndFolderRepository.GetByID(fileId);
            }

            if (file != null)
            {
                try
                {
                    #region open file link
                    // Internal web links open in a new browser window; every other file type is
                    // treated as an uploaded file on disk.
                    if (file.tff_file_type == (int)UrlTypes.WEBTOINTERNAL)
                    {
                        //New Window Link Parameters
                        LinkParameters linkParameters = new LinkParameters();
                        linkParameters.FullScreen = false;
                        linkParameters.Location = new System.Drawing.Point(100, 100);
                        linkParameters.Resizable = true;
                        linkParameters.ScrollBars = true;
                        linkParameters.ShowLocationBar = true;
                        linkParameters.ShowMenuBar = true;
                        linkParameters.ShowStatusBar = true;
                        linkParameters.ShowTitleBar = true;
                        linkParameters.ShowToolBar = true;
                        linkParameters.Size = new System.Drawing.Size(800, 600);
                        linkParameters.Target = "_blank";
                        linkParameters.WindowStyle = LinkWindowStyle.Normal;

                        //Create a new link and open it in the default browser
                        Link.Open(file.tff_url, linkParameters);

                        // Opening a link and downloading a file write diary entries with the same
                        // key; only the message text differs.
                        DateTime cdate = DateTime.Now;
                        int log_key = 7060;
                        string log_data = String.Format("L'utente {0} (login: {2}) ha aperto il link '{1}'.", _loggedUser.CurrentUser.UserRealName, file.tff_url, _loggedUser.CurrentUser.Username);
                        ELVATEC.BL.Diary.WriteDiaryLog(log_key, cdate, _loggedUser.CurrentUser.UserID, null, null, null, log_data);
                    }
                    #endregion
                    #region download uploaded file
                    else
                    {
                        string sPath = string.Empty;
                        using (UnitOfWork unit = UnityHelper.Container.Resolve<UnitOfWork>())
                        {
                            // The base folder is the ELENCO_MODELLI config value, with the install
                            // path passed to SystemConfigVarValue.Get, and the stored url is
                            // appended to it with no separator, so the configured value must end
                            // with a path separator.
                            sPath = SystemConfigVarValue.Get(SysConfigTypes.ELENCO_MODELLI,
                                        ELVATEC.Base.Helpers.DirPathHelper.getInstallPath());
                        }
                        string filePath = string.Format("{0}{1}", sPath, file.tff_url);
                        if (!String.IsNullOrEmpty(filePath))
                        {
                            // A missing file is only logged; the user gets no message.
                            if (System.IO.File.Exists(filePath))
                            {
                                // Stored names carry a "{key}_" prefix that is removed for the
                                // download name: with key 12 and url "12_report.pdf", the user
                                // receives "report.pdf". Replace removes every occurrence, not
                                // only the leading one.
                                string filename = file.tff_url,
                                        filenameToSave = String.Format("{0}_", file.tff_key),
                                        finalFilename = filename.Replace(filenameToSave, "");
                                // Passes the disk path and the cleaned name to DownloadGateway and
                                // starts the download through this module.
                                telnorix.WebGUI.Common.DownloadGateway download = new telnorix.WebGUI.Common.DownloadGateway(filePath, finalFilename, true);
                                download.StartDownload(this);
                                DateTime cdate = DateTime.Now;
                                int log_key = 7060;
                                string log_data = String.Format("L'utente {0} (login: {2}) ha scaricato il file '{1}'.", _loggedUser.CurrentUser.UserRealName, filePath, _loggedUser.CurrentUser.Username);
                                ELVATEC.BL.Diary.WriteDiaryLog(log_key, cdate, _loggedUser.CurrentUser.UserID, null, null, null, log_data);
                            }
                            else { Gurock.SmartInspect.SiAuto.Main.LogError("Error: file does not exist:[{0}]", filePath); }
                        }
                        else { Gurock.SmartInspect.SiAuto.Main.LogError("Error: file path is empty:[{0}]", filePath); }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Elimina file o cartella selezionata
        /// </summary>
        private void DeleteFile()
        {
            // Reached only from a Yes in ConfirmAction; 0 means nothing is pending.
            if(_itemToDelete != 0)
            {
                FileAndFolder file = null;
                using (UnitOfWork cntx = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    // Record lookup, physical delete, record delete and Save all happen in one
                    // UnitOfWork.
                    file = cntx.FileAndFolderRepository.GetByID(_itemToDelete);
                    // The path is built like in DownloadFile: config folder plus stored url.
                    string filePath = string.Format("{0}{1}", SystemConfigVarValue.Get(SysConfigTypes.ELENCO_MODELLI,
                                        ELVATEC.Base.Helpers.DirPathHelper.getInstallPath()), file.tff_url);
                    // The disk file is removed only for files that exist at that path; folders
                    // only lose their record.
                    if (file.tff_type == (int)FileAndFolderTypes.FILE && System.IO.File.Exists(filePath))
                        System.IO.File.Delete(filePath);

                    cntx.FileAndFolderRepository.Delete(file);
                    cntx.Save();
                }
                DateTime cdate = DateTime.Now;
                // The diary key and message default to the folder case and switch to the file case
                // below.
                int log_key = 7020;
                string log_data = "L'utente {0} (login: {2}) ha eliminato la cartella '{1}'.";
                if (file.tff_type == (int)FileAndFolderTypes.FILE)
                {
                    log_key = 7070;
                    log_data = "L'utente {0} (login: {2}) ha eliminato il file '{1}'.";
                }
                // The message fills the user's real name, the item name, then the login, matching
                // the {0}, {1}, {2} order in the templates.
                log_data = string.Format(log_data, _loggedUser.CurrentUser.UserRealName, file.tff_name, _loggedUser.CurrentUser.Username);
                ELVATEC.BL.Diary.WriteDiaryLog(log_key, cdate, _loggedUser.CurrentUser.UserID, null, null, null, log_data);

                //refresh list
                if (file != null)
                {
                    // After a delete the view returns to the parent of the removed item, which
                    // also becomes the target for new items.
                    _selectedFolder = file.tff_parent_id;
                    GetFolderData(file.tff_parent_id);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer's BindingSource; it is disposed only on an explicit
            // dispose, before the base class disposes the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
