/*
 * Creates or edits one FileAndFolder record, where tff_type 2 is a folder and 1 is a file or link,
 * bound to the controls through bsFileData. The constructor takes a deep copy of the record, reads
 * the user's date format and builds the controls; InitData then sizes the form, shows or hides
 * panels by type and by new/existing, and fills the position combo. Saving rechecks the
 * capability, normalizes the URL and name, validates, and writes the record. If a file was picked,
 * it then copies the file into the files area, stores its relative path, saves again and writes a
 * diary entry listing the changes since the copy.
 */
using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using Unity;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.BL;
using ELVATEC.BL.Helpers;
using ELVATEC.Controls;
using ELVATEC.Data;
using telnorix.EntityBase.Common;

using PostSharp.Extensibility;
using PostSharp.Aspects;
using PostSharp.Aspects.Advices;


namespace ELVATEC.Modules
{
	public partial class EditFile : Form
	{
		/// <summary>
		/// The record being edited: bsFileData binds to it, btnSave_Click writes the fields back
		/// into it, and the caller reads the result through EditedFileOrFolder.
		/// </summary>
		private FileAndFolder _fileOrFolder;
		/// <summary>
		/// Deep copy compared with _fileOrFolder by GetChanges to build the diary text; it is
		/// refreshed after every save attempt that passes validation.
		/// </summary>
		private FileAndFolder _oldFileOrFolder;
		private ELVATEC.BL.ILogonHandler _loggedUser;
		private ELVATEC.Base.Interfaces.IUserOptions _options;
		private string _dateFormat;
		private string _dateTimeFormat;
		private bool _userCanEdit;
		private int _appFunction = 40;	//Gestione Contenuti

		/// <summary>
		/// Root passed to GetPositions to list the parent positions the user can choose.
		/// </summary>
		private int _rootId;

		/// <summary>
		/// Set by ofdUploadFile_FileOk; when not null, btnSave_Click copies this file into the
		/// files area after the record is saved.
		/// </summary>
		private FileHandle _uploadedObjFile;

		public EditFile(int rootId, FileAndFolder fileOrFolder, ELVATEC.BL.ILogonHandler loggedUser, bool userCanEdit)
		{
			_rootId = rootId;
			_fileOrFolder = fileOrFolder;
			// The copy is taken before data binding and any edit, so it holds the values as
			// received.
			SetFileAndFolderCopy();
			_loggedUser = loggedUser;
			_loggedUser.CheckSession();
			_options = _loggedUser.CurrentUser.GetUserOptions();
			_dateFormat = _options.AccLocalDateFormat;
			// Example: a date format of "dd/MM/yyyy" gives "dd/MM/yyyy HH:mm:ss", which GetChanges
			// uses to format dates.
			_dateTimeFormat = String.Format("{0} HH:mm:ss", _dateFormat);
			_userCanEdit = userCanEdit;
			InitializeComponent();

			EP.SetOwnerForm(this);

			InitData();
		}

		#region EditedFileOrFolder
		public FileAndFolder EditedFileOrFolder
		{
			get { return _fileOrFolder; }
		} 
		#endregion

		/// <summary>
		/// Height is trimmed to match the panels hidden below: a folder loses the type and URL
		/// panels, and a new record (key 0) loses the author/date panel.
		/// </summary>
		private void InitData()
		{
			//Ridimensiono il form se è una cartella
			if (_fileOrFolder.tff_type == 2)
			{
				this.Height -= pnlType.Height;
				this.Height -= pnlUrl.Height;
			}

			//nuova cartella o nuovo File
			if (_fileOrFolder.tff_key == 0)
				this.Height -= pnlAuthorDate.Height;


			//Modifico il testo del form
			if (_fileOrFolder.tff_key == 0)
				this.Text = _fileOrFolder.tff_name;
			else
				this.Text = String.Format("Modifica {0} {1}", _fileOrFolder.tff_type == 2 ? "cartella" : "file", _fileOrFolder.tff_name);


			// Disabling a panel raises EnabledChanged, and EnabledChange then greys the controls
			// inside it.
			pnlName.Enabled = _userCanEdit;
			pnlType.Enabled = _userCanEdit;
			pnlUrl.Enabled = _userCanEdit;
			pnlPositionDesc.Enabled = _userCanEdit;
			pnlAuthorDate.Enabled = _userCanEdit;
			btnSave.Visible = _userCanEdit;


			using (UnitOfWork uow = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
			{
				ELVATEC.Data.User author = null;

				if (_fileOrFolder != null)
				{
					bsFileData.DataSource = _fileOrFolder;
					// The author is looked up by the last modifier's id; if no user is found, the
					// label keeps its designer text.
					author = uow.UserRepository.GetByID(_fileOrFolder.tff_modifier_id);
					if (author != null)
						lblAuthorValue.Text = author.UserName;
				}
			}


			pnlAuthorDate.Visible = (_fileOrFolder.tff_key == 0) ? false : true;
			pnlType.Visible = (_fileOrFolder.tff_type == 1);
			pnlUrl.Visible = (_fileOrFolder.tff_type == 1);


			// tff_file_type 0 means an uploaded file and any other value means a link, matching
			// the 0/1 that btnSave_Click writes back.
			rdbFile.Checked = _fileOrFolder.tff_file_type == 0;
			rdbURL.Checked = !rdbFile.Checked;

			// Called directly so the URL field matches the radio state even when setting Checked
			// raises no CheckedChanged.
			EnableUploadFields(rdbFile.Checked);
			SetupPositionsCombo();
			InitPositionsCombo();
		}

		private void SetFileAndFolderCopy()
		{
			_oldFileOrFolder = ObjectCopier.Clone<FileAndFolder>(_fileOrFolder);
		}

		private void SetupPositionsCombo()
		{
			cboPosition.DisplayMember = "EntityValue";
			cboPosition.ValueMember = "ID";
		}

		/// <summary>
		/// Loads the positions under _rootId, then scans them for the item whose ID equals
		/// tff_parent_id and selects it; if none matches, the selection is left as the binding set
		/// it.
		/// </summary>
		private void InitPositionsCombo()
		{
			using (UnitOfWork uow = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
			{
				cboPosition.DataSource = uow.FileAndFolderRepository.GetPositions(_rootId);
			}
			int index = 0;
			foreach (BaseEntityObject item in cboPosition.Items)
			{
				if (item.ID == _fileOrFolder.tff_parent_id)
				{
					cboPosition.SelectedIndex = index;
					break;
				}
				index++;
			}
		}

		#region Events

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnUpload_Click(object sender, EventArgs e)
		{
			// The capability is rechecked on each click, which overwrites the flag passed to the
			// constructor.
			_userCanEdit = Capabilities.Check(_loggedUser.CurrentUser.UserID, _appFunction);
			if (!_userCanEdit)
			{
				NotificationHelper.ShowWarning("Non hai le capability di salvare i dati.", "Attenzione");
				return;
			}
			ofdUploadFile.ShowDialog();
		}

		/// <summary>
		/// Only the first chosen file is kept, even though the dialog allows multiselect; the
		/// choice is logged to the diary under module 7050.
		/// </summary>
		private void ofdUploadFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			OpenFileDialog fileDlg = sender as OpenFileDialog;
			if (fileDlg != null)
			{
				if (fileDlg.Files[0] != null)
				{
					if (fileDlg.Files[0] != null)
					{
						_uploadedObjFile = fileDlg.Files[0];
						txtUrl.Text = _uploadedObjFile.OriginalFileName;
						// The name defaults to the file's original name only when the user has
						// left it empty.
						if (string.IsNullOrEmpty(txtName.Text))
						{
							txtName.Text = txtUrl.Text;
						}
						DateTime now = DateTime.Now;
						int modul = 7050;
						string dlgText = string.Format("L'utente {0} (login: {2}) ha caricato il file '{1}'.", _loggedUser.CurrentUser.UserRealName, txtUrl.Text, _loggedUser.CurrentUser.Username);
						ELVATEC.BL.Diary.WriteDiaryLog(modul, now, _loggedUser.CurrentUser.UserID, dialogText: dlgText);
					}
				}
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			//Devo ricontrollare le Capability. L'utente a tempo potrebbe aver perso i permessi
			_userCanEdit = Capabilities.Check(_loggedUser.CurrentUser.UserID, _appFunction);
			if (!_userCanEdit)
			{
				NotificationHelper.ShowWarning("Non hai le capability di salvare i dati.", "Attenzione");
				return;
			}

			// A picked file's original name replaces whatever the URL box holds.
			if (_uploadedObjFile != null)
				txtUrl.Text = _uploadedObjFile.OriginalFileName;

			string url = txtUrl.Text;
			string http = "http://";
			if (!rdbFile.Checked && !url.StartsWith(http, StringComparison.InvariantCultureIgnoreCase))
			{
				txtUrl.Text = String.Format("{0}{1}", http, url);
			}

			if (string.IsNullOrEmpty(txtName.Text))
			{
				if (rdbFile.Checked)
				{
					txtName.Text = txtUrl.Text;
				}
				else
				{
					txtName.Text = System.Text.RegularExpressions.Regex.Replace(txtUrl.Text, http, string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				}
			}

			if (ValidateData())
			{
				//Request manager
				string installPath = string.Empty;
				try
				{
					int operation = 0; //insert
					// When an existing file record's URL has changed, the old path is deleted if
					// it exists on disk.
					if (_fileOrFolder.tff_type == 1 && _fileOrFolder.tff_url != txtUrl.Text && System.IO.File.Exists(_fileOrFolder.tff_url))
						System.IO.File.Delete(_fileOrFolder.tff_url);
					_fileOrFolder.tff_name = txtName.Text;
					_fileOrFolder.tff_url = txtUrl.Text;
					_fileOrFolder.tff_parent_id = ((BaseEntityObject)cboPosition.SelectedItem).ID;
					_fileOrFolder.tff_description = txtDescription.Text;
					_fileOrFolder.tff_modifier_id = _loggedUser.CurrentUser.UserID;
					_fileOrFolder.tff_date_last_modify = DateTime.Now;
					_fileOrFolder.tff_file_type = rdbFile.Checked ? (Int16)0 : (Int16)1;
					using (UnitOfWork uow = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
					{
						// The record is saved before the copy because the stored file name below
						// is prefixed with tff_key.
						if (_fileOrFolder.tff_key == 0) //New
						{
							uow.FileAndFolderRepository.Insert(_fileOrFolder);
						}
						else
						{
							operation = 1; //update
							uow.FileAndFolderRepository.Update(_fileOrFolder);
						}
						uow.Save();
						this.DialogResult = Gizmox.WebGUI.Forms.DialogResult.OK;
					}


					//Se è stato caricato qualcosa procedo di conseguenza...
					if (_uploadedObjFile != null)
					{
						using (UnitOfWork uow = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
						{
							// The install path is the default; a configured PATH_FILES_AREA value
							// takes its place.
							installPath = Base.Helpers.DirPathHelper.getInstallPath();
							installPath = SystemConfigVarValue.Get(SysConfigTypes.PATH_FILES_AREA, installPath);
						}

						// A failure to create the folder is only reported, and the copy is still
						// attempted.
						if (!System.IO.Directory.Exists(installPath))
						{
							try
							{
								System.IO.Directory.CreateDirectory(installPath);
							}
							catch (Exception ex)
							{
								NotificationHelper.ShowError(String.Format("Errore nella creazione della cartella {0}", installPath), "Errore");
								Gurock.SmartInspect.SiAuto.Main.LogException(ex);
							}
						}
						// Example: key 12 and original name "C:\docs\a.pdf" give "12_a.pdf",
						// copied to "<area>\12_a.pdf".
						string fileName = String.Format("{0}_{1}", _fileOrFolder.tff_key, System.IO.Path.GetFileName(_uploadedObjFile.OriginalFileName));
						string fileNameEx = String.Format(@"{0}\{1}", installPath, fileName);
						string strInfoError = string.Empty;
						int result = FileHelper.FileCopy(_uploadedObjFile.FileName, fileNameEx, true, ref strInfoError);
						if (result == 0)
						{
							txtUrl.Text = String.Format(@"{0}", fileNameEx);
							// The stored URL has the install path removed, so "<area>\12_a.pdf" is
							// stored as "\12_a.pdf".
							_fileOrFolder.tff_url = String.Format(@"{0}", fileNameEx.Replace(installPath, ""));

							using (UnitOfWork uow = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
							{
								uow.FileAndFolderRepository.Update(_fileOrFolder);
								uow.Save();
							}

							DateTime now = DateTime.Now;
							int modul = 7000;
							string dlgText = "L'utente {0} (login: {2}) ha creato la cartella '{1}'.";
							// The default is module 7000 (folder created); file insert gives 7030,
							// folder update 7010 and file update 7040. In the text, {0} is the
							// real name, {1} the record name and {2} the login.
							if (operation == 0 && _fileOrFolder.tff_type == 1)
							{
								modul = 7030;
								dlgText = "L'utente {0} (login: {2}) ha creato il file '{1}'.";
							}
							else if (operation == 1 && _fileOrFolder.tff_type == 2)
							{
								modul = 7010;
								dlgText = "L'utente {0} (login: {2}) ha modificato la cartella '{1}'.";
							}
							else if (operation == 1 && _fileOrFolder.tff_type == 1)
							{
								modul = 7040;
								dlgText = "L'utente {0} (login: {2}) ha modificato il file '{1}'.";
							}
							dlgText = string.Format(dlgText, _loggedUser.CurrentUser.UserRealName, _fileOrFolder.tff_name, _loggedUser.CurrentUser.Username);
							dlgText += FileAndFolder.GetChanges(_oldFileOrFolder, _fileOrFolder, _dateTimeFormat);
							ELVATEC.BL.Diary.WriteDiaryLog(modul, now, _loggedUser.CurrentUser.UserID, dialogText: dlgText);

							this.DialogResult = Gizmox.WebGUI.Forms.DialogResult.OK;
						}
						else
						{
							// When the copy fails, a record inserted by this save is deleted so
							// that no record points to a missing file; an updated record stays as
							// saved.
							using (UnitOfWork uow = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
							{
								if (operation == 0)
								{
									uow.FileAndFolderRepository.Delete(_fileOrFolder);
									uow.Save();
								}
							}

							if (!string.IsNullOrEmpty(strInfoError))
							{
								NotificationHelper.ShowError(strInfoError, "Errore");
								Gurock.SmartInspect.SiAuto.Main.LogError(strInfoError);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// An exception marks the dialog Cancel, but the form is still closed below.
					this.DialogResult = Gizmox.WebGUI.Forms.DialogResult.Cancel;
					NotificationHelper.ShowError(String.Format("Errore nella creazione della cartella {0}", installPath), "Errore");
					Gurock.SmartInspect.SiAuto.Main.LogException(ex);
				}
				// Once validation has passed, the copy is refreshed and the form closes, whether
				// or not the save succeeded.
				SetFileAndFolderCopy();
				this.Close();
			}
		}

		/// <summary>
		/// The &amp;= keeps every check running instead of stopping at the first failure, so all
		/// invalid fields get their error marks at once. A URL is required only for files (type 1).
		/// </summary>
		private bool ValidateData()
		{
			bool isValid = true;

			isValid &= ValidateName();		//il nome è obbligatorio
			if (_fileOrFolder.tff_type == 1)
				isValid &= ValidateUrl();	//L'URL è obbligatoria solo se sto salvando un file
			isValid &= ValidatePosition();	//La posizione è obbligatoria

			return isValid;
		}

		private bool ValidateName()
		{
			bool res = ELVATEC.Base.Helpers.ValidationHelper.CheckNotEmpty(txtName);
			string errorMsg = null;
			if (!res)
				errorMsg = "Il nome è obbligatorio.";

			// A null message clears any error shown earlier on the field.
			EP.SetError(txtName, errorMsg);

			return res;
		}

		private bool ValidateUrl()
		{
			bool res = ELVATEC.Base.Helpers.ValidationHelper.CheckNotEmpty(txtUrl);
			string errorMsg = null;
			if (!res)
				errorMsg = "L'URL è obbligatorio.";

			EP.SetError(txtUrl, errorMsg);

			return res;
		}

		private bool ValidatePosition()
		{
			// An index of -1 means no position is selected.
			bool res = cboPosition.SelectedIndex != -1;
			string errorMsg = null;
			if (!res)
				errorMsg = "La posizione è obbligatoria.";

			EP.SetError(cboPosition, errorMsg);

			return res;
		}

		/// <summary>
		/// True is file mode: the label reads "File", the upload button shows, and the URL box is
		/// disabled and read-only so only an upload fills it. False makes the URL box editable for
		/// a link.
		/// </summary>
		private void EnableUploadFields(bool setEnabled)
		{
			lblFileUrl.Text = (setEnabled) ? "File" : "URL";
			btnUpload.Visible = setEnabled;
			txtUrl.Enabled = !setEnabled;
			txtUrl.ReadOnly = setEnabled;
		}

		// Tutte le altra label, al cambio di stato del "pannello" contenitore cambiano colore
		private void EnabledChange(object sender, EventArgs e)
		{
			Control ctrl = sender as Control;
			foreach (Control cnt in ctrl.Controls)
			{
				bool isReadOnlyLabel = false;
				try
				{
					// A Tag that can't be converted is treated as not 1; a null Tag converts to 0.
					isReadOnlyLabel = Convert.ToInt32(cnt.Tag) == 1;
				}
				catch { }

				// The check matches Label exactly, so plain labels keep their colour while
				// non-label controls and labels tagged "1" change colour.
				if (cnt.GetType() == typeof(Label) && !isReadOnlyLabel)
					continue;

				cnt.ForeColor = (ctrl.Enabled) ? System.Drawing.Color.Black : System.Drawing.Color.Gray;
			}
		}

		// Al click del radiobtn di stato di Url o File o collegamento...
		private void rdbFile_CheckedChanged(object sender, EventArgs e)
		{
			// Only rdbFile is wired to this handler; because the two buttons share a panel,
			// checking rdbURL unchecks rdbFile and raises this event.
			RadioButton rdb = (RadioButton)sender;

			EnableUploadFields(rdb.Checked);
		}

		#endregion
	}
}
