/*
 * A settings dialog that edits a caller-supplied ProgramData through its Data property. Load
 * copies the stored values into the controls, replaces the designer texts with Localization
 * strings and fills the language list. Accept writes every control back into Data and closes with
 * OK. Cancel writes nothing, because only the Accept handler assigns to Data. The SMTP test builds
 * a message on the UI thread and keeps it in _MailMessage, then a BackgroundWorker sends it,
 * reading controls and reporting back through Invoke.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FennoLix.WebsiteBackupTool;

namespace WebsiteBackupTool
{
    /// <summary>
    /// Diese Klasse repräsentiert den Dialog, mit dem der Nutzer die Programmeinstellungen anpassen kann. Um auf
    /// diesen Dialog zuzugreifen, muss die dialogspezifische, öffentliche Eigenschaft <code>Data</code> gesetzt
    /// werden, die die Programmdaten enthält, die von diesem Dialog modifiziert werden.
    /// </summary>
    public class OptionsForm : Form
    {
        #region Steuerelemente

        private IContainer components;
        private Button btnCancel;
        private Button btnAccept;
        private FolderBrowserDialog folderBrowserDialog;
        private TabControl tabOptions;
        private TabPage tabCommon;
        private Label lblLanguageInfo;
        private ComboBox cboLanguage;
        private Label lblLanguage;
        private Label lblLocationInfotext;
        private Button btnLocationSearch;
        private TextBox txtLocation;
        private Label lblStoreLocation;
        private TabPage tabEMail;
        private RadioButton radioSMTP;
        private RadioButton radioClient;
        private Label lblType;
        private Label lblEMailPassword;
        private Label lblEMailUsername;
        private Label lblEMailServer;
        private TextBox txtEMailPassword;
        private TextBox txtEMailUsername;
        private TextBox txtEMailServer;
        private Label lblEMailCredentials;
        private Label lblEMailSender;
        private TextBox txtEMailSender;
        private Label lblDescriptionEncryption;
        private Label lblPassword;
        private TextBox txtDefaultPassword;
        private Label lblShownName;
        private TextBox txtEMailShownName;
        private Button btnTestSending;
        /// <summary>
        /// Only DoWork is wired, so results are not reported through RunWorkerCompleted; the DoWork
        /// handler shows them itself by marshalling to the UI thread.
        /// </summary>
        private BackgroundWorker backgroundWorkerEMailSend;
        private TextBox txtEMailBlindCopy;
        private Label lblEMailBlindCopy;

        #endregion

        #region Private Felder

        /// <summary>
        /// Read by Load to fill the controls and written only by btnAccept_Click, so a cancelled
        /// dialog leaves every setting as it was.
        /// </summary>
        private ProgramData _Data;
        /// <summary>
        /// Created by the test button on the UI thread and disposed by the worker after sending, so
        /// each test run needs a fresh message built by the click handler.
        /// </summary>
        private MailMessage _MailMessage;

        #endregion

        #region Öffentliche Eigenschaften

        /// <summary>
        /// Sämtliche Daten, die jeglichen Programmstatus enthält.
        /// </summary>
        /// <value>The data.</value>
        public ProgramData Data
        {
            get
            {
                return this._Data;
            }
            set
            {
                this._Data = value;
            }
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="OptionsForm">OptionsForm</see>-Klasse.
        /// </summary>
        public OptionsForm()
        {
            // The designer placeholder texts such as "label1" or "radioButton2" are only visible
            // until Load overwrites them with localized strings.
            this.InitializeComponent();
        }

        #endregion Konstruktor

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel carries DialogResult.Cancel and closes the dialog by itself, while btnAccept
        /// has none and sets OK in its handler. Enter and Escape map to these two buttons, and
        /// ControlBox is off, so there is no title-bar close box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm));
            this.btnCancel = new Button();
            this.btnAccept = new Button();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.tabOptions = new TabControl();
            this.tabCommon = new TabPage();
            this.lblPassword = new Label();
            this.txtDefaultPassword = new TextBox();
            this.lblDescriptionEncryption = new Label();
            this.lblLanguageInfo = new Label();
            this.cboLanguage = new ComboBox();
            this.lblLanguage = new Label();
            this.lblLocationInfotext = new Label();
            this.btnLocationSearch = new Button();
            this.txtLocation = new TextBox();
            this.lblStoreLocation = new Label();
            this.tabEMail = new TabPage();
            this.lblEMailBlindCopy = new Label();
            this.txtEMailBlindCopy = new TextBox();
            this.btnTestSending = new Button();
            this.lblShownName = new Label();
            this.txtEMailShownName = new TextBox();
            this.lblEMailSender = new Label();
            this.txtEMailSender = new TextBox();
            this.lblEMailPassword = new Label();
            this.lblEMailUsername = new Label();
            this.lblEMailServer = new Label();
            this.txtEMailPassword = new TextBox();
            this.txtEMailUsername = new TextBox();
            this.txtEMailServer = new TextBox();
            this.lblEMailCredentials = new Label();
            this.radioSMTP = new RadioButton();
            this.radioClient = new RadioButton();
            this.lblType = new Label();
            this.backgroundWorkerEMailSend = new BackgroundWorker();
            this.tabOptions.SuspendLayout();
            this.tabCommon.SuspendLayout();
            this.tabEMail.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(393, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(86, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAccept.Location = new Point(293, 322);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new Size(86, 23);
            this.btnAccept.TabIndex = 10;
            this.btnAccept.Text = "&Übernehmen";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new EventHandler(this.btnAccept_Click);
            // 
            // tabOptions
            // 
            this.tabOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabOptions.Controls.Add(this.tabCommon);
            this.tabOptions.Controls.Add(this.tabEMail);
            this.tabOptions.Location = new Point(12, 12);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.Size = new Size(467, 304);
            this.tabOptions.TabIndex = 0;
            // 
            // tabCommon
            // 
            this.tabCommon.Controls.Add(this.lblPassword);
            this.tabCommon.Controls.Add(this.txtDefaultPassword);
            this.tabCommon.Controls.Add(this.lblDescriptionEncryption);
            this.tabCommon.Controls.Add(this.lblLanguageInfo);
            this.tabCommon.Controls.Add(this.cboLanguage);
            this.tabCommon.Controls.Add(this.lblLanguage);
            this.tabCommon.Controls.Add(this.lblLocationInfotext);
            this.tabCommon.Controls.Add(this.btnLocationSearch);
            this.tabCommon.Controls.Add(this.txtLocation);
            this.tabCommon.Controls.Add(this.lblStoreLocation);
            this.tabCommon.Location = new Point(4, 22);
            this.tabCommon.Name = "tabCommon";
            this.tabCommon.Padding = new Padding(3);
            this.tabCommon.Size = new Size(459, 278);
            this.tabCommon.TabIndex = 0;
            this.tabCommon.Text = "tabCommon";
            this.tabCommon.UseVisualStyleBackColor = true;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(6, 134);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(55, 13);
            this.lblPassword.TabIndex = 16;
            this.lblPassword.Text = "Kennwort:";
            // 
            // txtDefaultPassword
            // 
            this.txtDefaultPassword.Location = new Point(100, 131);
            this.txtDefaultPassword.Name = "txtDefaultPassword";
            this.txtDefaultPassword.Size = new Size(191, 20);
            this.txtDefaultPassword.TabIndex = 15;
            this.txtDefaultPassword.UseSystemPasswordChar = true;
            // 
            // lblDescriptionEncryption
            // 
            this.lblDescriptionEncryption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDescriptionEncryption.Location = new Point(97, 154);
            this.lblDescriptionEncryption.Name = "lblDescriptionEncryption";
            this.lblDescriptionEncryption.Size = new Size(356, 55);
            this.lblDescriptionEncryption.TabIndex = 14;
            this.lblDescriptionEncryption.Text = resources.GetString("lblDescriptionEncryption.Text");
            // 
            // lblLanguageInfo
            // 
            this.lblLanguageInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblLanguageInfo.Location = new Point(97, 87);
            this.lblLanguageInfo.Name = "lblLanguageInfo";
            this.lblLanguageInfo.Size = new Size(356, 41);
            this.lblLanguageInfo.TabIndex = 13;
            this.lblLanguageInfo.Text = "label2";
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Location = new Point(100, 63);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new Size(191, 21);
            this.cboLanguage.TabIndex = 12;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new Point(6, 66);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new Size(50, 13);
            this.lblLanguage.TabIndex = 11;
            this.lblLanguage.Text = "Sprache:";
            // 
            // lblLocationInfotext
            // 
            this.lblLocationInfotext.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblLocationInfotext.Location = new Point(100, 7);
            this.lblLocationInfotext.Name = "lblLocationInfotext";
            this.lblLocationInfotext.Size = new Size(353, 27);
            this.lblLocationInfotext.TabIndex = 10;
            this.lblLocationInfotext.Text = "Hier können Sie den Speicherort festlegen, in dem die Sicherungen gespeichert werden.";
            // 
            // btnLocationSearch
            // 
            this.btnLocationSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnLocationSearch.Location = new Point(297, 35);
            this.btnLocationSearch.Name = "btnLocationSearch";
            this.btnLocationSearch.Size = new Size(102, 23);
            this.btnLocationSearch.TabIndex = 9;
            this.btnLocationSearch.Text = "&Durchsuchen...";
            this.btnLocationSearch.UseVisualStyleBackColor = true;
            this.btnLocationSearch.Click += new EventHandler(this.btnLocationSearch_Click);
            // 
            // txtLocation
            // 
            this.txtLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtLocation.Location = new Point(100, 37);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new Size(191, 20);
            this.txtLocation.TabIndex = 8;
            // 
            // lblStoreLocation
            // 
            this.lblStoreLocation.AutoSize = true;
            this.lblStoreLocation.Location = new Point(6, 40);
            this.lblStoreLocation.Name = "lblStoreLocation";
            this.lblStoreLocation.Size = new Size(64, 13);
            this.lblStoreLocation.TabIndex = 7;
            this.lblStoreLocation.Text = "Speicherort:";
            // 
            // tabEMail
            // 
            this.tabEMail.Controls.Add(this.lblEMailBlindCopy);
            this.tabEMail.Controls.Add(this.txtEMailBlindCopy);
            this.tabEMail.Controls.Add(this.btnTestSending);
            this.tabEMail.Controls.Add(this.lblShownName);
            this.tabEMail.Controls.Add(this.txtEMailShownName);
            this.tabEMail.Controls.Add(this.lblEMailSender);
            this.tabEMail.Controls.Add(this.txtEMailSender);
            this.tabEMail.Controls.Add(this.lblEMailPassword);
            this.tabEMail.Controls.Add(this.lblEMailUsername);
            this.tabEMail.Controls.Add(this.lblEMailServer);
            this.tabEMail.Controls.Add(this.txtEMailPassword);
            this.tabEMail.Controls.Add(this.txtEMailUsername);
            this.tabEMail.Controls.Add(this.txtEMailServer);
            this.tabEMail.Controls.Add(this.lblEMailCredentials);
            this.tabEMail.Controls.Add(this.radioSMTP);
            this.tabEMail.Controls.Add(this.radioClient);
            this.tabEMail.Controls.Add(this.lblType);
            this.tabEMail.Location = new Point(4, 22);
            this.tabEMail.Name = "tabEMail";
            this.tabEMail.Padding = new Padding(3);
            this.tabEMail.Size = new Size(459, 278);
            this.tabEMail.TabIndex = 1;
            this.tabEMail.Text = "tabEMail";
            this.tabEMail.UseVisualStyleBackColor = true;
            // 
            // lblEMailBlindCopy
            // 
            this.lblEMailBlindCopy.AutoSize = true;
            this.lblEMailBlindCopy.Location = new Point(110, 193);
            this.lblEMailBlindCopy.Name = "lblEMailBlindCopy";
            this.lblEMailBlindCopy.Size = new Size(56, 13);
            this.lblEMailBlindCopy.TabIndex = 20;
            this.lblEMailBlindCopy.Text = "Blindkopie";
            // 
            // txtEMailBlindCopy
            // 
            this.txtEMailBlindCopy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEMailBlindCopy.Location = new Point(228, 190);
            this.txtEMailBlindCopy.Name = "txtEMailBlindCopy";
            this.txtEMailBlindCopy.Size = new Size(225, 20);
            this.txtEMailBlindCopy.TabIndex = 8;
            // 
            // btnTestSending
            // 
            this.btnTestSending.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnTestSending.Location = new Point(327, 221);
            this.btnTestSending.Name = "btnTestSending";
            this.btnTestSending.Size = new Size(126, 23);
            this.btnTestSending.TabIndex = 9;
            this.btnTestSending.Text = "E-Mailversand testen";
            this.btnTestSending.UseVisualStyleBackColor = true;
            this.btnTestSending.Click += new EventHandler(this.btnTestSending_Click);
            // 
            // lblShownName
            // 
            this.lblShownName.AutoSize = true;
            this.lblShownName.Location = new Point(110, 89);
            this.lblShownName.Name = "lblShownName";
            this.lblShownName.Size = new Size(31, 13);
            this.lblShownName.TabIndex = 17;
            this.lblShownName.Text = "Anze";
            // 
            // txtEMailShownName
            // 
            this.txtEMailShownName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEMailShownName.Location = new Point(228, 86);
            this.txtEMailShownName.Name = "txtEMailShownName";
            this.txtEMailShownName.Size = new Size(225, 20);
            this.txtEMailShownName.TabIndex = 4;
            // 
            // lblEMailSender
            // 
            this.lblEMailSender.AutoSize = true;
            this.lblEMailSender.Location = new Point(110, 63);
            this.lblEMailSender.Name = "lblEMailSender";
            this.lblEMailSender.Size = new Size(81, 13);
            this.lblEMailSender.TabIndex = 15;
            this.lblEMailSender.Text = "SMTP-Adresse:";
            // 
            // txtEMailSender
            // 
            this.txtEMailSender.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEMailSender.Location = new Point(228, 60);
            this.txtEMailSender.Name = "txtEMailSender";
            this.txtEMailSender.Size = new Size(225, 20);
            this.txtEMailSender.TabIndex = 3;
            // 
            // lblEMailPassword
            // 
            this.lblEMailPassword.AutoSize = true;
            this.lblEMailPassword.Location = new Point(110, 167);
            this.lblEMailPassword.Name = "lblEMailPassword";
            this.lblEMailPassword.Size = new Size(55, 13);
            this.lblEMailPassword.TabIndex = 13;
            this.lblEMailPassword.Text = "Kennwort:";
            // 
            // lblEMailUsername
            // 
            this.lblEMailUsername.AutoSize = true;
            this.lblEMailUsername.Location = new Point(110, 141);
            this.lblEMailUsername.Name = "lblEMailUsername";
            this.lblEMailUsername.Size = new Size(71, 13);
            this.lblEMailUsername.TabIndex = 12;
            this.lblEMailUsername.Text = "SMTP-Name:";
            // 
            // lblEMailServer
            // 
            this.lblEMailServer.AutoSize = true;
            this.lblEMailServer.Location = new Point(110, 115);
            this.lblEMailServer.Name = "lblEMailServer";
            this.lblEMailServer.Size = new Size(74, 13);
            this.lblEMailServer.TabIndex = 11;
            this.lblEMailServer.Text = "SMTP-Server:";
            // 
            // txtEMailPassword
            // 
            this.txtEMailPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEMailPassword.Location = new Point(228, 164);
            this.txtEMailPassword.Name = "txtEMailPassword";
            this.txtEMailPassword.Size = new Size(225, 20);
            this.txtEMailPassword.TabIndex = 7;
            this.txtEMailPassword.UseSystemPasswordChar = true;
            // 
            // txtEMailUsername
            // 
            this.txtEMailUsername.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEMailUsername.Location = new Point(228, 138);
            this.txtEMailUsername.Name = "txtEMailUsername";
            this.txtEMailUsername.Size = new Size(225, 20);
            this.txtEMailUsername.TabIndex = 6;
            // 
            // txtEMailServer
            // 
            this.txtEMailServer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEMailServer.Location = new Point(228, 112);
            this.txtEMailServer.Name = "txtEMailServer";
            this.txtEMailServer.Size = new Size(225, 20);
            this.txtEMailServer.TabIndex = 5;
            // 
            // lblEMailCredentials
            // 
            this.lblEMailCredentials.AutoSize = true;
            this.lblEMailCredentials.Location = new Point(6, 63);
            this.lblEMailCredentials.Name = "lblEMailCredentials";
            this.lblEMailCredentials.Size = new Size(79, 13);
            this.lblEMailCredentials.TabIndex = 7;
            this.lblEMailCredentials.Text = "Zugangsdaten:";
            // 
            // radioSMTP
            // 
            this.radioSMTP.AutoSize = true;
            this.radioSMTP.Location = new Point(113, 29);
            this.radioSMTP.Name = "radioSMTP";
            this.radioSMTP.Size = new Size(85, 17);
            this.radioSMTP.TabIndex = 2;
            this.radioSMTP.Text = "radioButton2";
            this.radioSMTP.UseVisualStyleBackColor = true;
            this.radioSMTP.CheckedChanged += new EventHandler(this.radioSMTP_CheckedChanged);
            // 
            // radioClient
            // 
            this.radioClient.AutoSize = true;
            this.radioClient.Checked = true;
            this.radioClient.Location = new Point(113, 6);
            this.radioClient.Name = "radioClient";
            this.radioClient.Size = new Size(85, 17);
            this.radioClient.TabIndex = 1;
            this.radioClient.TabStop = true;
            this.radioClient.Text = "radioButton1";
            this.radioClient.UseVisualStyleBackColor = true;
            this.radioClient.CheckedChanged += new EventHandler(this.radioClient_CheckedChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new Point(6, 8);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(35, 13);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "label1";
            // 
            // backgroundWorkerEMailSend
            // 
            this.backgroundWorkerEMailSend.DoWork += new DoWorkEventHandler(this.backgroundWorkerEMailSend_DoWork);
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(491, 357);
            this.ControlBox = false;
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnCancel);
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Optionen";
            this.Load += new EventHandler(this.OptionsForm_Load);
            this.tabOptions.ResumeLayout(false);
            this.tabCommon.ResumeLayout(false);
            this.tabCommon.PerformLayout();
            this.tabEMail.ResumeLayout(false);
            this.tabEMail.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Designer

        #region Allgemeine Ereignismethoden

        /// <summary>
        /// Data must be set before the dialog is shown; with null, reading the archive folder here
        /// throws.
        /// </summary>
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            this.txtLocation.Text = this._Data.ArchiveDirectory;

            // Every visible caption is replaced here, so editing the designer texts has no effect
            // once the form has loaded.
            this.Text = Localization.OptionForm_Title;
            this.tabCommon.Text = Localization.OptionForm_Common;
            this.tabEMail.Text = Localization.OptionForm_EMail;

            this.lblLocationInfotext.Text = Localization.OptionForm_StoreLocation_Description;
            this.lblStoreLocation.Text = Localization.OptionForm_StoreLocation;
            this.btnAccept.Text = Localization.OptionForm_Accept;
            this.btnCancel.Text = Localization.OptionForm_Cancel;
            this.btnLocationSearch.Text = Localization.OptionForm_Browse;
            this.lblLanguage.Text = Localization.OptionForm_Language;
            this.lblLanguageInfo.Text = Localization.OptionForm_LanguageInfo;

            this.lblType.Text = Localization.OptionForm_EMail_Type;
            this.radioClient.Text = Localization.OptionForm_EMail_TypeClient;
            this.radioSMTP.Text = Localization.OptionForm_EMail_TypeSMTP;

            this.lblEMailServer.Text = Localization.OptionForm_EMail_Server;
            this.lblEMailUsername.Text = Localization.OptionForm_EMail_Username;
            this.lblEMailPassword.Text = Localization.OptionForm_EMail_Password;
            this.lblEMailSender.Text = Localization.OptionForm_EMail_Sender;
            this.lblDescriptionEncryption.Text = Localization.OptionForm_EncryptionDescription;
            this.lblPassword.Text = Localization.OptionForm_Encryption;
            this.lblShownName.Text = Localization.OptionForm_EMail_ShownName;

            this.btnTestSending.Text = Localization.OptionForm_EMail_Test;
            this.lblEMailBlindCopy.Text = Localization.OptionForm_EMail_BlindCopy;
            
            // i tracks the position of each language in the combo box, so it starts at -1 and
            // becomes 0 for the first item; if no code matches, nothing is selected and Accept
            // keeps the old language.
            int i = -1;

            // Items are added in the order of SupportedLanguages, which keeps i equal to each
            // item's combo box index.
            foreach (var l in ProgramData.SupportedLanguages)
            {
                i++;
                this.cboLanguage.Items.Add(l);

                // If two supported languages share the stored code, the later one stays selected,
                // because each match overwrites SelectedIndex.
                if (l.Code == this._Data.Language)
                {
                    this.cboLanguage.SelectedIndex = i;
                }
            }

            // EMail
            this.txtEMailServer.Text = this._Data.SmtpServer;
            // The values are copied verbatim, with no check of the address format or server name;
            // problems show up only when a mail is sent.
            this.txtEMailUsername.Text = this._Data.SmtpUsername;
            this.txtEMailPassword.Text = this._Data.SmtpPassword;
            this.txtEMailSender.Text = this._Data.SmtpSender;
            this.txtEMailShownName.Text = this._Data.SmtpShownName;
            this.txtDefaultPassword.Text = this._Data.DefaultPassword;
            this.txtEMailBlindCopy.Text = this._Data.SmtpBlindCopy;

            // Both radio buttons are set explicitly; for an e-mail type that is neither value,
            // both end up unchecked and the credential fields are disabled.
            this.radioSMTP.Checked = this._Data.EMailType == EMailType.Smtp;
            this.radioClient.Checked = this._Data.EMailType == EMailType.Client;

            // Setting Checked may already have raised CheckedChanged, but this call fixes the
            // enabled state even when no change event fires, because the designer already checks
            // the client option.
            EnableEMailCredentials(this._Data.EMailType == EMailType.Smtp);
        }

        /// <summary>
        /// Nothing is validated before saving: an empty or nonexistent folder in txtLocation is
        /// stored as it stands.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            this._Data.ArchiveDirectory = this.txtLocation.Text;

            // SelectedItem is null when no supported language matched, and then the stored
            // language is left unchanged.
            if (this.cboLanguage.SelectedItem != null)
            {
                // The cast to Language holds because Load only adds entries from
                // ProgramData.SupportedLanguages.
                this._Data.Language = (this.cboLanguage.SelectedItem as Language).Code;
            }

            // DialogResult is set before the fields are copied; the caller only sees it after
            // Close, once every value below has been written.
            this.DialogResult = DialogResult.OK;

            // If neither radio button is checked, neither branch runs and the stored e-mail type
            // stays unchanged.
            if (this.radioClient.Checked)
            {
                this._Data.EMailType = EMailType.Client;
            }

            if (this.radioSMTP.Checked)
            {
                this._Data.EMailType = EMailType.Smtp;
            }

            // SMTP fields are stored even when the default client is chosen, so switching back
            // later keeps the last entries.
            this._Data.SmtpServer = this.txtEMailServer.Text;
            this._Data.SmtpUsername = this.txtEMailUsername.Text;
            this._Data.SmtpPassword = this.txtEMailPassword.Text;
            this._Data.SmtpSender = this.txtEMailSender.Text;
            this._Data.SmtpShownName = this.txtEMailShownName.Text;
            this._Data.SmtpBlindCopy = this.txtEMailBlindCopy.Text;
            this._Data.DefaultPassword = this.txtDefaultPassword.Text;

            // Closing after DialogResult has been set to OK lets a ShowDialog caller see OK and
            // read the updated Data.
            this.Close();
        }

        /// <summary>
        /// Both handlers fire when the selection moves, once for the button losing and once for the
        /// one gaining the check, in an order that differs between runtimes; both follow the SMTP
        /// button's state.
        /// </summary>
        private void radioClient_CheckedChanged(object sender, EventArgs e)
        {
            EnableEMailCredentials(this.radioSMTP.Checked);
        }

        private void radioSMTP_CheckedChanged(object sender, EventArgs e)
        {
            EnableEMailCredentials(this.radioSMTP.Checked);
        }

        #endregion Allgemeine Ereignismethoden

        #region Allgemeine Hilfsmethoden

        /// <summary>
        /// Enables or disables everything that only matters for SMTP sending, including the test
        /// button.
        /// </summary>
        private void EnableEMailCredentials(bool bEnable)
        {
            // The encryption password and the radio buttons are not touched, so they stay editable
            // in both modes.
            this.txtEMailServer.Enabled = bEnable;
            this.txtEMailUsername.Enabled = bEnable;
            this.txtEMailPassword.Enabled = bEnable;
            this.txtEMailSender.Enabled = bEnable;
            this.txtEMailShownName.Enabled = bEnable;
            this.btnTestSending.Enabled = bEnable;
            this.txtEMailBlindCopy.Enabled = bEnable;
        }

        /// <summary>
        /// The folder browser is not preset from txtLocation; cancelling it leaves the text box as
        /// it was.
        /// </summary>
        private void btnLocationSearch_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.txtLocation.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// The test uses the current, possibly unsaved text box entries rather than Data, so
        /// settings can be tried before pressing Accept.
        /// </summary>
        private void btnTestSending_Click(object sender, EventArgs e)
        {
            // Neue Nachricht erstellen
            string strFromMail;

            try
            {
                if (this.txtEMailShownName.Text == string.Empty || this.txtEMailShownName.Text == null)
                {
                    strFromMail = new MailAddress(this.txtEMailSender.Text).ToString();
                }
                else
                {
                    strFromMail = new MailAddress(this.txtEMailSender.Text, this.txtEMailShownName.Text).ToString();
                }

                // The test mail goes from the sender address to itself, so a success only shows that
                // the server accepted it, not that the address list or the blind copy field works,
                // since the blind copy is never added here.
                this._MailMessage = new MailMessage(strFromMail, this.txtEMailSender.Text, Localization.OptionForm_EMail_TestSubject, Localization.OptionForm_EMail_TestMessage);
            }
            catch (Exception exc)
            {
                // An empty or malformed sender address is reported as a failed test mail.
                MessageBox.Show(this, string.Format(Localization.OptionForm_EMailError, exc.Message), Localization.OptionForm_EMailErrorTitle);
                // Returning here leaves the buttons enabled, because they are only disabled after
                // the message has been built successfully.
                return;
            }

            // Accept and test are disabled while the worker runs, so the shared message cannot be
            // replaced mid-send and the dialog cannot close under the worker; both the success and
            // the error path enable them again.
            this.btnAccept.Enabled = false;
            this.btnTestSending.Enabled = false;
            this.backgroundWorkerEMailSend.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a thread-pool thread, so every control access below goes through Invoke.
        /// </summary>
        private void backgroundWorkerEMailSend_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Initialized so the lambda that assigns them compiles under definite assignment.
                string strServer = string.Empty;
                string strUsername = string.Empty;
                string strPassword = string.Empty;

                // The worker thread must not touch controls, so the server, user name and password
                // are read on the UI thread through Invoke before the SMTP client is built; Invoke
                // blocks until the copy is done.
                ThreadStart ts = () =>
                {
                    strServer = this.txtEMailServer.Text;
                    strUsername = this.txtEMailUsername.Text;
                    strPassword = this.txtEMailPassword.Text;
                };
                // Invoke needs the window handle; closing the form while sending would make the
                // later Invoke calls fail.
                this.Invoke(ts);

                // SmtpClient is given only the host, so it uses its default port 25 without SSL.
                // The using on _MailMessage disposes the message after the send or the failure.
                using (SmtpClient smtpClient = new SmtpClient(strServer))
                using (this._MailMessage)
                {
                    // Credentials are always set, even when the user name and password are empty,
                    // so the server always receives them.
                    smtpClient.Credentials = new NetworkCredential(strUsername, strPassword);

                    // Wir senden
                    smtpClient.Send(this._MailMessage);
                }

                // Alles ok
                ts = () => { 
                    this.btnAccept.Enabled = true;
                    this.btnTestSending.Enabled = true;

                    MessageBox.Show(this, Localization.OptionForm_EMailSuccess, Localization.OptionForm_EMailSuccessTitle);
                };

                // Invoke waits until the delegate finishes, and the modal MessageBox keeps the
                // worker blocked until the user dismisses it.
                this.Invoke(ts);
            }
            catch (Exception exc)
            {
                // Any failure in the block above ends up here, including a refused connection or a
                // rejected login, and the buttons are re-enabled the same way as on success.
                ThreadStart ts = () =>
                {
                    this.btnAccept.Enabled = true;
                    this.btnTestSending.Enabled = true;

                    // Only the top-level exception message is shown; details held in inner
                    // exceptions are not displayed.
                    string strMessage = string.Format(Localization.OptionForm_EMailError, exc.Message);

                    MessageBox.Show(this, strMessage, Localization.OptionForm_EMailErrorTitle);
                };

                this.Invoke(ts);
            }
        }
        #endregion Allgemeine Hilfsmethoden
    }
}
