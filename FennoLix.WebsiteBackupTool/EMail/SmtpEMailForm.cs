/*
 * Shows a dialog that gathers a recipient, subject, body and a password to send by email. Before
 * showing it, the caller sets ProgramData, MailContent and Title. Load fills the localized labels
 * and prefills the inputs from those values. Send copies the inputs into the public fields and
 * closes the dialog with OK only when the recipient contains an '@'. The caller reads the fields
 * only after an OK result.
 */
using System.Net.Mail;
using System;
using System.Runtime.CompilerServices;
using System.Net.Mime;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Windows.Forms;

namespace FennoLix.WebsiteBackupTool.EMail
{
	public class SmtpEMailForm : Form
	{
		#region " Windows Form Designer generated code "

		//Das Formular überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        //Wird vom Windows Form-Designer benötigt.
        private System.ComponentModel.IContainer components;
		private Button btnCancel;
		private GroupBox grpMailData;
		private TextBox txtSubject;
		private Label lblSubject;
		private TextBox txtContent;
		private Label lblContent;
		private Label lblRecipient;
		private TextBox txtRecipient;
		private Button btnSend;
		private Label lblKeyword;
		private TextBox txtKeyword;
		private Label lblKeywordInfo;

		// Hinweis: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
		// Das Bearbeiten ist mit dem Windows Form-Designer möglich.  
		// Verwenden Sie nicht den Code-Editor zur Bearbeitung.
        private void InitializeComponent()
        {
            btnCancel = new Button();
            grpMailData = new GroupBox();
            lblKeywordInfo = new Label();
            lblKeyword = new Label();
            txtKeyword = new TextBox();
            btnSend = new Button();
            txtContent = new TextBox();
            lblContent = new Label();
            lblRecipient = new Label();
            txtRecipient = new TextBox();
            lblSubject = new Label();
            txtSubject = new TextBox();
            grpMailData.SuspendLayout();
            SuspendLayout();
            //
            //btnCancel
            //
            btnCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(456, 253);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(94, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "&Abbrechen";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            //grpMailData
            //
            grpMailData.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            grpMailData.Controls.Add(lblKeywordInfo);
            grpMailData.Controls.Add(lblKeyword);
            grpMailData.Controls.Add(txtKeyword);
            grpMailData.Controls.Add(btnSend);
            grpMailData.Controls.Add(txtContent);
            grpMailData.Controls.Add(lblContent);
            grpMailData.Controls.Add(lblRecipient);
            grpMailData.Controls.Add(txtRecipient);
            grpMailData.Controls.Add(lblSubject);
            grpMailData.Controls.Add(txtSubject);
            grpMailData.Location = new System.Drawing.Point(12, 12);
            grpMailData.Name = "grpMailData";
            grpMailData.Size = new System.Drawing.Size(538, 235);
            grpMailData.TabIndex = 1;
            grpMailData.TabStop = false;
            grpMailData.Text = "groupBox1";
            //
            //lblKeywordInfo
            //
            lblKeywordInfo.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            lblKeywordInfo.AutoSize = true;
            lblKeywordInfo.Location = new System.Drawing.Point(238, 210);
            lblKeywordInfo.Name = "lblKeywordInfo";
            lblKeywordInfo.Size = new System.Drawing.Size(187, 13);
            lblKeywordInfo.TabIndex = 7;
            lblKeywordInfo.Text = "Erforderliches Kennwort für den Import";
            //
            //lblKeyword
            //
            lblKeyword.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            lblKeyword.AutoSize = true;
            lblKeyword.Location = new System.Drawing.Point(6, 210);
            lblKeyword.Name = "lblKeyword";
            lblKeyword.Size = new System.Drawing.Size(55, 13);
            lblKeyword.TabIndex = 6;
            lblKeyword.Text = "Kennwort:";
            //
            //txtKeyword
            //
            txtKeyword.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            txtKeyword.Location = new System.Drawing.Point(110, 207);
            txtKeyword.Name = "txtKeyword";
            txtKeyword.Size = new System.Drawing.Size(122, 20);
            txtKeyword.TabIndex = 5;
            txtKeyword.UseSystemPasswordChar = true;
            //
            //btnSend
            //
            btnSend.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            btnSend.Location = new System.Drawing.Point(444, 205);
            btnSend.Name = "btnSend";
            btnSend.Size = new System.Drawing.Size(88, 23);
            btnSend.TabIndex = 4;
            btnSend.Text = "&Versenden";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += new EventHandler(btnSend_Click);
            //
            //txtContent
            //
            txtContent.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            txtContent.Location = new System.Drawing.Point(110, 71);
            txtContent.Multiline = true;
            txtContent.Name = "txtContent";
            txtContent.Size = new System.Drawing.Size(422, 130);
            txtContent.TabIndex = 3;
            //
            //lblContent
            //
            lblContent.AutoSize = true;
            lblContent.Location = new System.Drawing.Point(6, 74);
            lblContent.Name = "lblContent";
            lblContent.Size = new System.Drawing.Size(35, 13);
            lblContent.TabIndex = 4;
            lblContent.Text = "label1";
            //
            //lblRecipient
            //
            lblRecipient.AutoSize = true;
            lblRecipient.Location = new System.Drawing.Point(6, 22);
            lblRecipient.Name = "lblRecipient";
            lblRecipient.Size = new System.Drawing.Size(35, 13);
            lblRecipient.TabIndex = 3;
            lblRecipient.Text = "label1";
            //
            //txtRecipient
            //
            txtRecipient.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            txtRecipient.Location = new System.Drawing.Point(110, 19);
            txtRecipient.Name = "txtRecipient";
            txtRecipient.Size = new System.Drawing.Size(422, 20);
            txtRecipient.TabIndex = 1;
            //
            //lblSubject
            //
            lblSubject.AutoSize = true;
            lblSubject.Location = new System.Drawing.Point(6, 48);
            lblSubject.Name = "lblSubject";
            lblSubject.Size = new System.Drawing.Size(35, 13);
            lblSubject.TabIndex = 1;
            lblSubject.Text = "label1";
            //
            //txtSubject
            //
            txtSubject.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            txtSubject.Location = new System.Drawing.Point(110, 45);
            txtSubject.Name = "txtSubject";
            txtSubject.Size = new System.Drawing.Size(422, 20);
            txtSubject.TabIndex = 2;
            //
            //SmtpEMailForm
            //
            AcceptButton = btnSend;
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 288);
            this.ControlBox = false;
            this.Controls.Add(grpMailData);
            this.Controls.Add(btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            Name = "SmtpEMailForm";
            ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "SmtpEMailForm";
            Load += new EventHandler(SmtpEMailForm_Load);
            grpMailData.ResumeLayout(false);
            grpMailData.PerformLayout();
            ResumeLayout(false);
        }

		#endregion

		/// <summary>
		/// Load reads DefaultPassword from this value, so assign it before the form is shown.
		/// </summary>
		private ProgramData _Data = default(ProgramData);
		public ProgramData ProgramData {
			get {
				return _Data;
			}
			set {
				_Data = value;
			}
		}
		/// <summary>
		/// These hold the results after the user confirms.
		/// </summary>
		public string Recipient = string.Empty;
		public string Subject = string.Empty;
		public string MailContent = string.Empty;
		public string Keyword = string.Empty;
		/// <summary>
		/// Title is inserted into the localized default subject format when the form loads.
		/// </summary>
		public string Title;

		public SmtpEMailForm()
		{

			//Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

		}

		private void SmtpEMailForm_Load(object sender, System.EventArgs e)
		{
			this.Text = LocalizationELVAZO.DefaultEMailForm_FormTitle;
			lblContent.Text = LocalizationELVAZO.DefaultEMailForm_Content;
			lblRecipient.Text = LocalizationELVAZO.DefaultEMailForm_Recipient;
			lblSubject.Text = LocalizationELVAZO.DefaultEMailForm_Subject;
			grpMailData.Text = LocalizationELVAZO.DefaultEMailForm_GroupMailData;
			btnCancel.Text = LocalizationELVAZO.FolderBackupForm_Cancel;
			btnSend.Text = LocalizationELVAZO.DefaultEMailForm_Send;
			lblKeyword.Text = LocalizationELVAZO.SmtpEMailHandler_Keyword;
			lblKeywordInfo.Text = LocalizationELVAZO.SmtpEMailHandler_KeywordDescription;
			// Any subject passed in through the Subject field before loading is replaced by this
			// formatted value.
			txtSubject.Text = string.Format(LocalizationELVAZO.EMailHandler_DefaultSubject, Title);
			txtContent.Text = MailContent;
			txtKeyword.Text = _Data.DefaultPassword;
		}

		private void btnSend_Click(System.Object sender, System.EventArgs e)
		{
			// The fields are overwritten before validation, so they change even when the address
			// is rejected.
			Subject = txtSubject.Text;
			Recipient = txtRecipient.Text;
			MailContent = txtContent.Text;
			Keyword = txtKeyword.Text;
			// This is only a check for an '@'. For example, "admin" is rejected and the dialog
			// stays open, while "a@b" is accepted.
			if (Recipient.IndexOf('@') == -1) {
				MessageBox.Show(this, LocalizationELVAZO.EMailHandler_InvalidMailAddress, LocalizationELVAZO.EMailHandler_InvalidMailAddressTitle);
				txtRecipient.Focus();
				return;
			}
			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
	}
}
