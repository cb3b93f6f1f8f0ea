/*
 * Shows the latest panel status record, the pending panel command, and an editor for creating or
 * changing a command. StartModule sets _initAll to -1, and InitData then refreshes only the status
 * panel while it stays negative. Otherwise InitData resolves the logged-on user and the date
 * formats, then fills the status panel, alert-level combo, pending panel and editor in that order.
 * The editor is bound through bsNewCommand to _newCommand, and the buttons toggle which of the
 * pending and editor panels is visible. btnCommandCreate validates the input, saves the command,
 * makes it the pending one, redraws it, and writes a diary entry built from the redrawn labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ELVATEC.Base;
using ELVATEC.Base.Enums;
using Gizmox.WebGUI.Forms;
using ELVATEC.Base.Helpers;
using ELVATEC.Data;
using ELVATEC.BL;
using telnorix.Base;
using telnorix.WebGUI.Common;
using Unity;
using System.Drawing;

namespace ELVATEC.Modules
{
    public class ConfigurationSiicatInterfacing : BaseModule
    {
        #region private members
        /// <summary>
        /// Command shown in the pending panel; it is kept between calls, so InitPendingCommandPanel
        /// queries the store only while this is null.
        /// </summary>
        private ELVATEC.Data.PMVCommand _pendingCommand = null;
        /// <summary>
        /// Object the editor edits; it is replaced by a blank instance on new, cancel and reload,
        /// but btnCommandChange points it at _pendingCommand itself, so edits then land on the
        /// pending object.
        /// </summary>
        private ELVATEC.Data.PMVCommand _newCommand = null;
        private System.Globalization.CultureInfo _cultureInfo;
        private ILogonHandler _loggedUser = null;
        private ELVATEC.BL.User _currentUser = null;
        private ELVATEC.Base.Interfaces.IUserOptions _options = null;
        /// <summary>
        /// Both formats are set only in the full InitData path; until then _dateTimeFormat is null
        /// and DateTime.ToString(null) falls back to the general format.
        /// </summary>
        private string _dateFormat;
        private string _dateTimeFormat;
        private int _initAll;

        #endregion

        #region constructor
        public ConfigurationSiicatInterfacing()
        {
            // The culture is put on the context before InitializeComponent runs its resource
            // lookups.
            _cultureInfo = VWGContext.Current.CurrentUICulture;
            Context.CurrentUICulture = _cultureInfo;
            InitializeComponent();
            // Lets the error provider attach its messages to controls of this module.
            EP.SetOwnerForm(this);
        }

        #endregion


        #region overriden methods
        /// <summary>
        /// Sovrascrive la procedura Start del BaseModulo
        /// </summary>
        public override void StartModule()
        {
            // A negative value makes the following InitData take the short path that refreshes
            // only the status panel.
            _initAll = -1;
            base.StartModule();
        }

        /// <summary>
        /// Carica in memoria tutti i dati iniziali necessari al Modulo
        /// </summary>
        protected override void InitData()
        {
            // On the short path the user, options, date formats and command panels are left
            // untouched.
            if (_initAll < 0)
            {
                InitStatusPanel();
            }
            else
            {
                _loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
                _currentUser = (ELVATEC.BL.User)_loggedUser.CurrentUser;
                _options = _currentUser.GetUserOptions();
                _loggedUser.CheckSession();
                _dateFormat = _options.AccLocalDateFormat;
                // Appends the time to the user's date pattern, so "dd/MM/yyyy" becomes "dd/MM/yyyy
                // HH:mm:ss".
                _dateTimeFormat = string.Format("{0} HH:mm:ss", _dateFormat);

                pbxRefresh.Image = new Gizmox.WebGUI.Common.Resources.ImageResourceHandle("Common.refresh.png");
                // The pending panel must be built before the editor, because InitNewCommandPanel
                // reads the pending panel's visibility.
                InitStatusPanel();
                InitAlertLevelCombo();
                InitPendingCommandPanel();
                InitNewCommandPanel();
            }
        }

        /// <summary>
        /// Blanks the four labels first, so a missing status record leaves them empty rather than
        /// stale; then binds the record, overwrites the date and alert labels with formatted text,
        /// and resizes the panels to their content.
        /// </summary>
        private void InitStatusPanel()
        {
            string alertLevel;
            DateTime? lastReceivedDate;
            lblSiicatStatusDesc.Text = string.Empty;
            lblSiicatMessageDesc.Text = string.Empty;
            lblStatusDate.Text = string.Empty;
            lblStatusAlertLevel.Text = string.Empty;
            int yNextRow;

            ELVATEC.Data.PMVStatus pmvStatus = ELVATEC.BL.PMVStatus.GetLast();
            if (pmvStatus != null)
            {
                bsStatus.DataSource = pmvStatus;
                lastReceivedDate = pmvStatus.tps_last_received_date;
                if (lastReceivedDate != null)
                    lblStatusDate.Text = string.Format("({0})", ((DateTime)pmvStatus.tps_last_received_date).ToString(_dateTimeFormat));
                if (pmvStatus.tps_alert_level != null)
                {
                    alertLevel = pmvStatus.tps_alert_level;
                    if (pmvStatus.tps_alert_level == "r") // è necessario fare un workaround poiché la "r" minuscola è uguale alla "R" maiuscola
                        alertLevel = "lower_r"; 
                    // The translated description replaces the raw level code that the binding put
                    // in the label.
                    lblStatusAlertLevel.Text = TranslationHelper.GetDescription(alertLevel, _cultureInfo, typeof(Resources));
                }
                    
                // Bottom of lblStatus plus a 5-pixel gap; with Y 20 and height 13 this gives 38,
                // and the outer panel becomes 38 plus the Siicat panel height.
                yNextRow = lblStatus.Location.Y + lblStatus.Size.Height + 5;
                lblStatusTextRow1.Visible = !string.IsNullOrEmpty(lblStatusTextRow1.Text);

                lblSiicatStatusDesc.Text = pmvStatus.tps_siicat_status;
                lblSiicatMessageDesc.Text = pmvStatus.tps_siicat_message;
                // Sizes the Siicat panel to end 20 pixels below the message label.
                pnlSiicatStatus.Size = new Size(pnlSiicatStatus.Size.Width, lblSiicatMessageDesc.Location.Y + lblSiicatMessageDesc.Size.Height + 20);
                pnlPMVStatus.Size = new Size(pnlPMVStatus.Size.Width, yNextRow + pnlSiicatStatus.Size.Height);
            }
        }

        /// <summary>
        /// Fills the combo from the PMVAlertLevel enum and preselects the "t" entry.
        /// </summary>
        private void InitAlertLevelCombo()
        {
            ComboBoxHelper.SetupDataSource<PMVAlertLevel>(cboAlertLevel, true);
            ComboBoxHelper.SelectStringValue(cboAlertLevel, "t");
        }

        /// <summary>
        /// Runs only when a command object already exists; it replaces that object with a blank one
        /// and shows the editor only while the pending panel is hidden.
        /// </summary>
        private void InitNewCommandPanel()
        {
            if (_newCommand != null)
            {
                _newCommand = new ELVATEC.Data.PMVCommand();
                bsNewCommand.DataSource = _newCommand;
                SelectComboItem(_newCommand.tpc_alert_level);
                pnlNewCommand.Visible = !pnlPendingCommand.Visible;
            }
        }

        /// <summary>
        /// Scans the combo items in order and selects the first whose enum name equals alertLevel.
        /// The comparison is case-sensitive, so "r" and "R" pick different items. A null or empty
        /// level falls back to t, and no match leaves the selection unchanged.
        /// </summary>
        private void SelectComboItem(string alertLevel)
        {
            int index;
            if (string.IsNullOrEmpty(alertLevel)) 
                alertLevel = ELVATEC.Base.Enums.PMVAlertLevel.t.ToString();

            index = 0;
            foreach (EnumHelper<PMVAlertLevel> item in cboAlertLevel.Items)
            {
                if (item.EnumValue.ToString() == alertLevel)
                {
                    cboAlertLevel.SelectedIndex = index;
                    break;
                }
                index++;
            }
        }

        private void InitPendingCommandPanel()
        {
            string alertLevel;
            // After a save _pendingCommand already holds the saved object, so it is shown without
            // rereading the store.
            if (_pendingCommand == null)
                _pendingCommand = ELVATEC.BL.PMVCommand.GetPendingCommand();

            if (_pendingCommand != null)
            {
                bsPendingCommand.DataSource = _pendingCommand;
                // A command value of 1 gets one text, and every other value gets the other.
                lblCommand.Text = _pendingCommand.tpc_command == 1 ? "Acceso" : "Spento";
                // The cast requires the pending command to carry an insert date.
                lblCommandInsertDate.Text = string.Format("({0})", ((DateTime)_pendingCommand.tpc_insert_date).ToString(_dateTimeFormat));
                if (_pendingCommand.tpc_alert_level != null)
                {
                    alertLevel = _pendingCommand.tpc_alert_level;
                    if (_pendingCommand.tpc_alert_level == "r") // è necessario fare un workaround poiché la "r" minuscola è uguale alla "R" maiuscola
                        alertLevel = "lower_r"; 
                    lblCommandAlertLevel.Text = TranslationHelper.GetDescription(alertLevel, _cultureInfo, typeof(Resources));
                }
                else
                {
                    lblCommandAlertLevel.Text = string.Empty;
                }
                

                lblCommandTextRow1.Text = _pendingCommand.TextRow1;
                lblCommandTextRow2.Text = _pendingCommand.TextRow2;
            }
            // Exactly one of the pending panel and the editor is visible.
            pnlPendingCommand.Visible = _pendingCommand != null;
            pnlNewCommand.Visible = !pnlPendingCommand.Visible;
            // The editor is always reset to a blank command, whether or not a pending command
            // exists.
            _newCommand = new ELVATEC.Data.PMVCommand();
            bsNewCommand.DataSource = _newCommand;
            SetPendingCommandPanelSize();
        }

        /// <summary>
        /// Hides the first text row when it is empty and subtracts its height from the panel's
        /// current height.
        /// </summary>
        private void SetPendingCommandPanelSize()
        {
            int pnlPendingCommandHeight;

            pnlPendingCommandHeight = pnlPendingCommand.Size.Height;

            lblCommandTextRow1.Visible = !string.IsNullOrEmpty(lblCommandTextRow1.Text);
            if (!lblCommandTextRow1.Visible)
                pnlPendingCommandHeight -= lblCommandTextRow1.Size.Height;
            
            pnlPendingCommand.Size = new Size(pnlPendingCommand.Size.Width, pnlPendingCommandHeight);

        }

        /// <summary>
        /// Also reports unsaved changes when the editor's command object is marked dirty.
        /// </summary>
        protected override bool IsDataChanged
        {
            get
            {
                return base.IsDataChanged || (_newCommand != null && _newCommand.IsDirty);
            }
        }
        #endregion


        #region events

        /// <summary>
        /// Edits the pending object in place; its key goes into pnlNewCommand.Tag, which btnCancel
        /// checks to decide whether to show the pending panel again.
        /// </summary>
        private void btnCommandChange_Click(object sender, EventArgs e)
        {
            pnlPendingCommand.Visible = false;

            pnlNewCommand.Visible = !pnlPendingCommand.Visible;
            pnlNewCommand.Tag = _pendingCommand.tpc_key;
            _newCommand = _pendingCommand;
            bsNewCommand.DataSource = _pendingCommand;
            SelectComboItem(_pendingCommand.tpc_alert_level);
            lblNewCommand.Text = "Cambia comando";
            btnCommandCreate.Text = "Salva";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A positive Tag means the editor was opened from the pending panel, so that panel is
            // shown again if a pending command exists.
            if (pnlNewCommand.Tag != null && (int)pnlNewCommand.Tag > 0) // ho premuto il pulsante cancel dopo aver premuto il pulsante cambia
            {
                pnlPendingCommand.Visible = _pendingCommand != null;
                pnlNewCommand.Visible = !pnlPendingCommand.Visible;
                SetPendingCommandPanelSize();
            }
            // The editor is reset whatever path opened it, which detaches it from the pending
            // object.
            _newCommand = new ELVATEC.Data.PMVCommand();
            bsNewCommand.DataSource = _newCommand;
            lblNewCommand.Text = "Nuovo comando";
            btnCommandCreate.Text = "Crea";
            SelectComboItem(ELVATEC.Base.Enums.PMVAlertLevel.t.ToString());
        }

        /// <summary>
        /// Opens the editor on a blank command and stores the pending key in Tag, so Cancel returns
        /// to the pending panel.
        /// </summary>
        private void btnNewCommand_Click(object sender, EventArgs e)
        {
            pnlPendingCommand.Visible = false;

            pnlNewCommand.Visible = !pnlPendingCommand.Visible;
            _newCommand = new ELVATEC.Data.PMVCommand();
            bsNewCommand.DataSource = _newCommand;
            pnlNewCommand.Tag = _pendingCommand.tpc_key;
            lblNewCommand.Text = "Nuovo comando";
            btnCommandCreate.Text = "Crea";
            SelectComboItem(_newCommand.tpc_alert_level);
        }

        private void btnCommandCreate_Click(object sender, EventArgs e)
        {
            int result;
            string testoRiga1;
            string testoRiga2;
            System.Collections.Generic.List<char> controlCharacters;
            DateTime dataOperazione;
            string descrizioneOperazione;
            string dataHoraOperazione;
            DateTime insertDate;

            result = 0;


            // When the message panel is enabled, row 1 goes through SiicatFormatter.Format with 24
            // and row 2 is used as typed, each ending in a newline. For example, rows "A" and "B"
            // give Format("A", 24) + "\n" + "B\n"; a disabled panel gives null text.
            if (pnlMessage.Enabled)
            {
                _newCommand.tpc_text = string.Empty;
                if (!string.IsNullOrEmpty(txtMessageRow1.Text))
                {
                    testoRiga1 = SiicatFormatter.Format(txtMessageRow1.Text, 24);
                    _newCommand.tpc_text += string.Format("{0}\n", testoRiga1);
                }
                if (!string.IsNullOrEmpty(txtMessageRow2.Text))
                {
                    _newCommand.tpc_text += string.Format("{0}\n", txtMessageRow2.Text);
                }
            }
            else
            {
                _newCommand.tpc_text = null;
            }

            testoRiga1 = txtMessageRow1.Text;
            testoRiga2 = txtMessageRow2.Text;
            // The printable check uses the raw text box contents, not the formatted text. Any
            // character NotPrintable returns is listed in the error, and nothing is saved.
            controlCharacters = (testoRiga1 + testoRiga2).NotPrintable();
            if (controlCharacters.Count > 0)
            {
                EP.SetError(pnlMessage, string.Format("Il messaggio contiene dei caratteri non validi: {0}",
                    string.Join(",", controlCharacters)));
                return;
            }
            EP.SetError(pnlMessage, null);


            if (cboAlertLevel.Enabled)
            {
                // A null selection yields a null level, because of the null-conditional operator.
                _newCommand.tpc_alert_level = cboAlertLevel.SelectedValue?.ToString();
            }
            else
                _newCommand.tpc_alert_level = null;

            // Switching on requires a selected alert level; switching off skips both checks.
            if (rbtOn.Checked && cboAlertLevel.SelectedIndex < 0)
            {
                EP.SetError(cboAlertLevel, "E' necessario selezionare il livello di allerta");
                return;
            }
            EP.SetError(cboAlertLevel, null);
            // With the command on and level t, a message is required.
            if (rbtOn.Checked && cboAlertLevel.SelectedValue.ToString() == PMVAlertLevel.t.ToString()
                 && string.IsNullOrEmpty(_newCommand.tpc_text))
            {
                EP.SetError(pnlMessage, string.Format("E' necessario inserire il messaggio per il livello di allarme {0}",
                    cboAlertLevel.SelectedValue.ToString()));
                return;
            }
            EP.SetError(pnlMessage, null);

            // Stamps the time and the operator just before saving.
            _newCommand.tpc_insert_date = DateTime.Now;
            _newCommand.tpc_operator_id = _currentUser.UserID;
            result = ELVATEC.BL.PMVCommand.Create(_newCommand);
            // A nonzero result is treated as a failed save; the editor and its command stay as
            // they are.
            if (result != 0)
            {
                EP.SetError(pnlMessage, "Si è verificato un errore durante il savataggio dei dati sul database.");
                return;
            }
            EP.SetError(pnlMessage, null);


            // The saved object becomes the pending command, and because it is non-null
            // InitPendingCommandPanel redraws it without reading the store, then resets the
            // editor.
            _pendingCommand = _newCommand;
            InitPendingCommandPanel();

            // The diary text is built from the pending-panel labels just redrawn, so it matches
            // what the panel shows.
            dataOperazione = DateTime.Now;
            descrizioneOperazione = string.Format("L'utente {0} (login: {1}) ha inserito un nuovo comando per i PMV; dettagli:\r\n ",
                _loggedUser.CurrentUser.UserRealName, _loggedUser.CurrentUser.Username);

            descrizioneOperazione += string.Format("\t\t\t\tComando:{0}\r\n", lblCommand.Text);
            dataHoraOperazione = string.Empty;
            insertDate = _pendingCommand.tpc_insert_date;
            dataHoraOperazione = insertDate.ToString(_dateTimeFormat);
            descrizioneOperazione += string.Format("\t\t\t\tData:{0}\r\n", dataHoraOperazione);
            descrizioneOperazione += string.Format("\t\t\t\tLivello di allarme:{0}\r\n", lblCommandAlertLevel.Text);
            descrizioneOperazione += string.Format("\t\t\t\tMessaggio:{0}\r\n{1}", lblCommandTextRow1.Text, lblCommandTextRow2.Text);

            ELVATEC.BL.Diary.WriteDiaryLog(8000, dataOperazione, _loggedUser.CurrentUser.UserID, null, null, null, descrizioneOperazione);
        }



        /// <summary>
        /// On sets tpc_command to 1, enables the alarm and message panels, and copies colors from
        /// the label and pending panel; Off sets 0, disables the panels and greys them. Nothing
        /// happens while no command object exists.
        /// </summary>
        private void rbtOn_CheckedChanged(object sender, EventArgs e)
        {
            if (_newCommand != null)
            {
                _newCommand.tpc_command = (short) (rbtOn.Checked ? 1 : 0);
                pnlAlarm.Enabled = rbtOn.Checked;
                pnlMessageRows.Enabled = rbtOn.Checked;
                cboAlertLevel.ForeColor = pnlAlarm.Enabled ? lblAlertLevel.ForeColor : Color.FromArgb(169, 169, 169);
                cboAlertLevel.BorderColor = pnlAlarm.Enabled ? pnlPendingCommand.BorderColor : (BorderColor)Color.LightGray;
                pnlMessage.BorderColor = pnlAlarm.Enabled ? pnlPendingCommand.BorderColor : (BorderColor)Color.LightGray;
                txtMessageRow1.BorderColor = pnlMessage.BorderColor;
                txtMessageRow2.BorderColor = pnlMessage.BorderColor;
            }
        }

        /// <summary>
        /// Keeps the command's alert level in step with the combo; a null selected value is
        /// ignored.
        /// </summary>
        private void cboAlertLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_newCommand != null && cboAlertLevel.SelectedValue != null)
                _newCommand.tpc_alert_level = cboAlertLevel.SelectedValue.ToString();
        }

        private void txtMessageRow1_TextChanged(object sender, EventArgs e)
        {
            // The format appends a literal backslash and "n", not a newline; clearing the box
            // leaves the previous TextRow1 unchanged.
            if (!string.IsNullOrEmpty(txtMessageRow1.Text))
                _newCommand.TextRow1 = string.Format("{0}\\n", txtMessageRow1.Text);
        }


        private void txtMessageRow2_TextChanged(object sender, EventArgs e)
        {
            // Same as row 1: a literal backslash-n suffix, and the value is kept when the box is
            // cleared.
            if (!string.IsNullOrEmpty(txtMessageRow2.Text))
                _newCommand.TextRow2 = string.Format("{0}\\n", txtMessageRow2.Text);
        }

        private void txtMessageRow3_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void ConfigurationSiicatInterfacing_Load(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Re-reads only the latest status record; the command panels are not refreshed.
        /// </summary>
        private void pbxRefresh_Click(object sender, EventArgs e)
        {
            InitStatusPanel();
        }

        #region designer

        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flpMain;
        private Panel pnlPMVStatus;
        private Label lblStatusTextRow1;
        private Label lblStatusAlertLevel;
        private Label lblStatus;
        private Label lblPMVStatus;
        private Panel pnlPendingCommand;
        private Button btnCommandChange;
        private Label lblPendingCommand;
        private Label lblCommand;
        private Label lblCommandAlertLevel;
        private Label lblCommandTextRow1;
        private Panel pnlNewCommand;
        private Button btnCommandCreate;
        private Label lblMessage;
        private Panel pnlMessage;
        private TextBox txtMessageRow2;
        private TextBox txtMessageRow1;
        private Label lblAlertLevel;
        private ComboBox cboAlertLevel;
        private RadioButton rbtOff;
        private RadioButton rbtOn;
        private Label lblNewCommand;
        private Label lblStatusDate;
        private Label lblCommandInsertDate;
        private ELVATEC.Controls.ErrorProvider EP;
        private BindingSource bsStatus;
        private BindingSource bsPendingCommand;
        private Button btnNewCommand;
        private BindingSource bsNewCommand;
        private Button btnCancel;
        private Label lblStatusTextRow2;
        private Label lblCommandTextRow2;
        private Panel pnlMessageRows;
        private Panel pnlAlarm;
        private Label lblSiicatStatusDesc;
        private Label lblSiicatMessageDesc;
        private Label lblSiicatStatus;
        private Panel pnlSiicatStatus;
        private PictureBox pbxRefresh;
        private FlowLayoutPanel flowLayoutPanel1;

        /// <summary>
        /// The components container owns the three binding sources created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every binding uses DataSourceUpdateMode.Never, so controls never write back to their
        /// bound object. Edits reach _newCommand only through the event handlers and
        /// btnCommandCreate. Layout stays suspended until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationSiicatInterfacing));
            flpMain = new FlowLayoutPanel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            lblPMVStatus = new Label();
            pbxRefresh = new PictureBox();
            pnlPMVStatus = new Panel();
            lblStatusAlertLevel = new Label();
            bsStatus = new BindingSource(components);
            lblStatus = new Label();
            lblStatusDate = new Label();
            lblStatusTextRow2 = new Label();
            lblStatusTextRow1 = new Label();
            pnlSiicatStatus = new Panel();
            lblSiicatStatus = new Label();
            lblSiicatMessageDesc = new Label();
            lblSiicatStatusDesc = new Label();
            pnlPendingCommand = new Panel();
            lblCommandTextRow2 = new Label();
            bsPendingCommand = new BindingSource(components);
            btnNewCommand = new Button();
            lblCommandInsertDate = new Label();
            btnCommandChange = new Button();
            lblPendingCommand = new Label();
            lblCommand = new Label();
            lblCommandAlertLevel = new Label();
            lblCommandTextRow1 = new Label();
            pnlNewCommand = new Panel();
            btnCancel = new Button();
            lblNewCommand = new Label();
            btnCommandCreate = new Button();
            rbtOff = new RadioButton();
            bsNewCommand = new BindingSource(components);
            rbtOn = new RadioButton();
            pnlAlarm = new Panel();
            lblAlertLevel = new Label();
            cboAlertLevel = new ComboBox();
            pnlMessageRows = new Panel();
            lblMessage = new Label();
            pnlMessage = new Panel();
            txtMessageRow2 = new TextBox();
            txtMessageRow1 = new TextBox();
            EP = new ELVATEC.Controls.ErrorProvider();
            flpMain.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbxRefresh).BeginInit();
            pnlPMVStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsStatus).BeginInit();
            pnlSiicatStatus.SuspendLayout();
            pnlPendingCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsPendingCommand).BeginInit();
            pnlNewCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bsNewCommand).BeginInit();
            pnlAlarm.SuspendLayout();
            pnlMessageRows.SuspendLayout();
            pnlMessage.SuspendLayout();
            SuspendLayout();
            // 
            // flpMain
            // 
            flpMain.Controls.Add(flowLayoutPanel1);
            flpMain.Controls.Add(pnlPendingCommand);
            flpMain.Controls.Add(pnlNewCommand);
            resources.ApplyResources(flpMain, "flpMain");
            flpMain.Name = "flpMain";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            flowLayoutPanel1.BorderWidth = new BorderWidth(0, 0, 0, 1);
            flowLayoutPanel1.Controls.Add(lblPMVStatus);
            flowLayoutPanel1.Controls.Add(pbxRefresh);
            flowLayoutPanel1.Controls.Add(pnlPMVStatus);
            flowLayoutPanel1.Controls.Add(pnlSiicatStatus);
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblPMVStatus
            // 
            lblPMVStatus.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            resources.ApplyResources(lblPMVStatus, "lblPMVStatus");
            lblPMVStatus.Name = "lblPMVStatus";
            // 
            // pbxRefresh
            // 
            pbxRefresh.Cursor = Cursors.Hand;
            resources.ApplyResources(pbxRefresh, "pbxRefresh");
            pbxRefresh.Name = "pbxRefresh";
            pbxRefresh.TabStop = false;
            pbxRefresh.Click += new EventHandler(pbxRefresh_Click);
            // 
            // pnlPMVStatus
            // 
            pnlPMVStatus.BorderWidth = new BorderWidth(0);
            pnlPMVStatus.Controls.Add(lblStatusAlertLevel);
            pnlPMVStatus.Controls.Add(lblStatus);
            pnlPMVStatus.Controls.Add(lblStatusDate);
            pnlPMVStatus.Controls.Add(lblStatusTextRow2);
            pnlPMVStatus.Controls.Add(lblStatusTextRow1);
            resources.ApplyResources(pnlPMVStatus, "pnlPMVStatus");
            pnlPMVStatus.Name = "pnlPMVStatus";
            // 
            // lblStatusAlertLevel
            // 
            resources.ApplyResources(lblStatusAlertLevel, "lblStatusAlertLevel");
            lblStatusAlertLevel.DataBindings.Add(new Binding("Text", bsStatus, "tps_alert_level", true, DataSourceUpdateMode.Never, resources.GetObject("lblStatusAlertLevel.DataBindings")));
            lblStatusAlertLevel.Name = "lblStatusAlertLevel";
            // 
            // bsStatus
            // 
            bsStatus.DataSource = typeof(ELVATEC.Data.PMVStatus);
            // 
            // lblStatus
            // 
            resources.ApplyResources(lblStatus, "lblStatus");
            lblStatus.DataBindings.Add(new Binding("Text", bsStatus, "StatusDesc", true, DataSourceUpdateMode.Never));
            lblStatus.Name = "lblStatus";
            // 
            // lblStatusDate
            // 
            resources.ApplyResources(lblStatusDate, "lblStatusDate");
            lblStatusDate.DataBindings.Add(new Binding("Text", bsStatus, "tps_last_received_date", true, DataSourceUpdateMode.Never, resources.GetObject("lblStatusDate.DataBindings")));
            lblStatusDate.Name = "lblStatusDate";
            // 
            // lblStatusTextRow2
            // 
            lblStatusTextRow2.DataBindings.Add(new Binding("Text", bsStatus, "TextRow2", true, DataSourceUpdateMode.Never, resources.GetObject("lblStatusTextRow2.DataBindings")));
            resources.ApplyResources(lblStatusTextRow2, "lblStatusTextRow2");
            lblStatusTextRow2.Name = "lblStatusTextRow2";
            // 
            // lblStatusTextRow1
            // 
            resources.ApplyResources(lblStatusTextRow1, "lblStatusTextRow1");
            lblStatusTextRow1.DataBindings.Add(new Binding("Text", bsStatus, "TextRow1", true, DataSourceUpdateMode.Never, resources.GetObject("lblStatusTextRow1.DataBindings")));
            lblStatusTextRow1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lblStatusTextRow1.Name = "lblStatusTextRow1";
            // 
            // pnlSiicatStatus
            // 
            pnlSiicatStatus.Controls.Add(lblSiicatStatus);
            pnlSiicatStatus.Controls.Add(lblSiicatMessageDesc);
            pnlSiicatStatus.Controls.Add(lblSiicatStatusDesc);
            resources.ApplyResources(pnlSiicatStatus, "pnlSiicatStatus");
            pnlSiicatStatus.Name = "pnlSiicatStatus";
            // 
            // lblSiicatStatus
            // 
            resources.ApplyResources(lblSiicatStatus, "lblSiicatStatus");
            lblSiicatStatus.Name = "lblSiicatStatus";
            // 
            // lblSiicatMessageDesc
            // 
            resources.ApplyResources(lblSiicatMessageDesc, "lblSiicatMessageDesc");
            lblSiicatMessageDesc.MaximumSize = new Size(268, 56);
            lblSiicatMessageDesc.MinimumSize = new Size(367, 13);
            lblSiicatMessageDesc.Name = "lblSiicatMessageDesc";
            // 
            // lblSiicatStatusDesc
            // 
            resources.ApplyResources(lblSiicatStatusDesc, "lblSiicatStatusDesc");
            lblSiicatStatusDesc.MaximumSize = new Size(268, 13);
            lblSiicatStatusDesc.MinimumSize = new Size(268, 13);
            lblSiicatStatusDesc.Name = "lblSiicatStatusDesc";
            // 
            // pnlPendingCommand
            // 
            pnlPendingCommand.BorderWidth = new BorderWidth(0);
            pnlPendingCommand.Controls.Add(lblCommandTextRow2);
            pnlPendingCommand.Controls.Add(btnNewCommand);
            pnlPendingCommand.Controls.Add(lblCommandInsertDate);
            pnlPendingCommand.Controls.Add(btnCommandChange);
            pnlPendingCommand.Controls.Add(lblPendingCommand);
            pnlPendingCommand.Controls.Add(lblCommand);
            pnlPendingCommand.Controls.Add(lblCommandAlertLevel);
            pnlPendingCommand.Controls.Add(lblCommandTextRow1);
            resources.ApplyResources(pnlPendingCommand, "pnlPendingCommand");
            pnlPendingCommand.Name = "pnlPendingCommand";
            // 
            // lblCommandTextRow2
            // 
            lblCommandTextRow2.DataBindings.Add(new Binding("Text", bsPendingCommand, "TextRow2", true, DataSourceUpdateMode.Never, resources.GetObject("lblCommandTextRow2.DataBindings")));
            resources.ApplyResources(lblCommandTextRow2, "lblCommandTextRow2");
            lblCommandTextRow2.Name = "lblCommandTextRow2";
            // 
            // bsPendingCommand
            // 
            bsPendingCommand.DataSource = typeof(ELVATEC.Data.PMVCommand);
            // 
            // btnNewCommand
            // 
            resources.ApplyResources(btnNewCommand, "btnNewCommand");
            btnNewCommand.Name = "btnNewCommand";
            btnNewCommand.Click += new EventHandler(btnNewCommand_Click);
            // 
            // lblCommandInsertDate
            // 
            resources.ApplyResources(lblCommandInsertDate, "lblCommandInsertDate");
            lblCommandInsertDate.DataBindings.Add(new Binding("Text", bsPendingCommand, "tpc_insert_date", true, DataSourceUpdateMode.Never, resources.GetObject("lblCommandInsertDate.DataBindings")));
            lblCommandInsertDate.Name = "lblCommandInsertDate";
            // 
            // btnCommandChange
            // 
            resources.ApplyResources(btnCommandChange, "btnCommandChange");
            btnCommandChange.Name = "btnCommandChange";
            btnCommandChange.Click += new EventHandler(btnCommandChange_Click);
            // 
            // lblPendingCommand
            // 
            lblPendingCommand.Dock = DockStyle.Bottom;
            lblPendingCommand.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            resources.ApplyResources(lblPendingCommand, "lblPendingCommand");
            lblPendingCommand.Name = "lblPendingCommand";
            // 
            // lblCommand
            // 
            resources.ApplyResources(lblCommand, "lblCommand");
            lblCommand.DataBindings.Add(new Binding("Text", bsPendingCommand, "CommandDesc", true, DataSourceUpdateMode.Never));
            lblCommand.Name = "lblCommand";
            // 
            // lblCommandAlertLevel
            // 
            resources.ApplyResources(lblCommandAlertLevel, "lblCommandAlertLevel");
            lblCommandAlertLevel.DataBindings.Add(new Binding("Text", bsPendingCommand, "tpc_alert_level", true, DataSourceUpdateMode.Never, resources.GetObject("lblCommandAlertLevel.DataBindings")));
            lblCommandAlertLevel.Name = "lblCommandAlertLevel";
            // 
            // lblCommandTextRow1
            // 
            resources.ApplyResources(lblCommandTextRow1, "lblCommandTextRow1");
            lblCommandTextRow1.DataBindings.Add(new Binding("Text", bsPendingCommand, "TextRow1", true, DataSourceUpdateMode.Never, resources.GetObject("lblCommandTextRow1.DataBindings")));
            lblCommandTextRow1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lblCommandTextRow1.Name = "lblCommandTextRow1";
            // 
            // pnlNewCommand
            // 
            pnlNewCommand.Controls.Add(btnCancel);
            pnlNewCommand.Controls.Add(lblNewCommand);
            pnlNewCommand.Controls.Add(btnCommandCreate);
            pnlNewCommand.Controls.Add(rbtOff);
            pnlNewCommand.Controls.Add(rbtOn);
            pnlNewCommand.Controls.Add(pnlAlarm);
            pnlNewCommand.Controls.Add(pnlMessageRows);
            resources.ApplyResources(pnlNewCommand, "pnlNewCommand");
            pnlNewCommand.Name = "pnlNewCommand";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // lblNewCommand
            // 
            lblNewCommand.Dock = DockStyle.Bottom;
            lblNewCommand.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            resources.ApplyResources(lblNewCommand, "lblNewCommand");
            lblNewCommand.Name = "lblNewCommand";
            // 
            // btnCommandCreate
            // 
            resources.ApplyResources(btnCommandCreate, "btnCommandCreate");
            btnCommandCreate.Name = "btnCommandCreate";
            btnCommandCreate.Click += new EventHandler(btnCommandCreate_Click);
            // 
            // rbtOff
            // 
            resources.ApplyResources(rbtOff, "rbtOff");
            rbtOff.DataBindings.Add(new Binding("Checked", bsNewCommand, "OFF", true, DataSourceUpdateMode.Never, resources.GetObject("rbtOff.DataBindings")));
            rbtOff.Name = "rbtOff";
            // 
            // bsNewCommand
            // 
            bsNewCommand.DataSource = typeof(ELVATEC.Data.PMVCommand);
            // 
            // rbtOn
            // 
            resources.ApplyResources(rbtOn, "rbtOn");
            rbtOn.Checked = true;
            rbtOn.DataBindings.Add(new Binding("Checked", bsNewCommand, "IsOn", true, DataSourceUpdateMode.Never, resources.GetObject("rbtOn.DataBindings")));
            rbtOn.Name = "rbtOn";
            rbtOn.CheckedChanged += new EventHandler(rbtOn_CheckedChanged);
            // 
            // pnlAlarm
            // 
            pnlAlarm.Controls.Add(lblAlertLevel);
            pnlAlarm.Controls.Add(cboAlertLevel);
            resources.ApplyResources(pnlAlarm, "pnlAlarm");
            pnlAlarm.Name = "pnlAlarm";
            // 
            // lblAlertLevel
            // 
            resources.ApplyResources(lblAlertLevel, "lblAlertLevel");
            lblAlertLevel.Name = "lblAlertLevel";
            // 
            // cboAlertLevel
            // 
            cboAlertLevel.AllowDrag = false;
            cboAlertLevel.DataBindings.Add(new Binding("SelectedItem", bsNewCommand, "tpc_alert_level", true, DataSourceUpdateMode.Never, resources.GetObject("cboAlertLevel.DataBindings")));
            cboAlertLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            cboAlertLevel.FormattingEnabled = true;
            cboAlertLevel.Items.AddRange(new object[] {
                "R - Rosso con sirena attiva",
                "r - Rosso",
                "g - Giallo",
                "b - Bianco",
                "t - Solo testo, comunicazione ordinaria alla popolazione"});
            resources.ApplyResources(cboAlertLevel, "cboAlertLevel");
            cboAlertLevel.Name = "cboAlertLevel";
            cboAlertLevel.SelectedIndexChanged += new EventHandler(cboAlertLevel_SelectedIndexChanged);
            // 
            // pnlMessageRows
            // 
            pnlMessageRows.Controls.Add(lblMessage);
            pnlMessageRows.Controls.Add(pnlMessage);
            resources.ApplyResources(pnlMessageRows, "pnlMessageRows");
            pnlMessageRows.Name = "pnlMessageRows";
            // 
            // lblMessage
            // 
            resources.ApplyResources(lblMessage, "lblMessage");
            lblMessage.Name = "lblMessage";
            // 
            // pnlMessage
            // 
            pnlMessage.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            pnlMessage.Controls.Add(txtMessageRow2);
            pnlMessage.Controls.Add(txtMessageRow1);
            resources.ApplyResources(pnlMessage, "pnlMessage");
            pnlMessage.Name = "pnlMessage";
            // 
            // txtMessageRow2
            // 
            txtMessageRow2.AllowDrag = false;
            txtMessageRow2.DataBindings.Add(new Binding("Text", bsNewCommand, "TextRow2", true, DataSourceUpdateMode.Never, resources.GetObject("txtMessageRow2.DataBindings")));
            resources.ApplyResources(txtMessageRow2, "txtMessageRow2");
            txtMessageRow2.Name = "txtMessageRow2";
            txtMessageRow2.TextChanged += new EventHandler(txtMessageRow2_TextChanged);
            // 
            // txtMessageRow1
            // 
            txtMessageRow1.AllowDrag = false;
            txtMessageRow1.DataBindings.Add(new Binding("Text", bsNewCommand, "TextRow1", true, DataSourceUpdateMode.Never, resources.GetObject("txtMessageRow1.DataBindings")));
            resources.ApplyResources(txtMessageRow1, "txtMessageRow1");
            txtMessageRow1.Name = "txtMessageRow1";
            txtMessageRow1.TextChanged += new EventHandler(txtMessageRow1_TextChanged);
            // 
            // EP
            // 
            EP.AutoValidate = AutoValidate.EnablePreventFocusChange;
            EP.BlinkRate = 3;
            EP.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
            resources.ApplyResources(EP, "EP");
            EP.Name = "EP";
            // 
            // ConfigurationSiicatInterfacing
            // 
            Controls.Add(flpMain);
            resources.ApplyResources(this, "$this");
            Load += new EventHandler(ConfigurationSiicatInterfacing_Load);
            flpMain.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pbxRefresh).EndInit();
            pnlPMVStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bsStatus).EndInit();
            pnlSiicatStatus.ResumeLayout(false);
            pnlPendingCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bsPendingCommand).EndInit();
            pnlNewCommand.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)bsNewCommand).EndInit();
            pnlAlarm.ResumeLayout(false);
            pnlMessageRows.ResumeLayout(false);
            pnlMessage.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
