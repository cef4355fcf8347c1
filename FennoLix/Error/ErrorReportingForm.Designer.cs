namespace FennoLix.Error
{
	partial class ErrorReportingForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblDescription = new System.Windows.Forms.Label();
			this.grpErrorReporting = new System.Windows.Forms.GroupBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.lblLicenceNumber = new System.Windows.Forms.Label();
			this.txtLicenceNumber = new System.Windows.Forms.TextBox();
			this.lblInternalInformation = new System.Windows.Forms.Label();
			this.txtInternalInformation = new System.Windows.Forms.TextBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.btnDoNotSend = new System.Windows.Forms.Button();
			this.grpErrorReporting.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 9);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(460, 40);
			this.lblDescription.TabIndex = 0;
			// 
			// grpErrorReporting
			// 
			this.grpErrorReporting.Controls.Add(this.lblMessage);
			this.grpErrorReporting.Controls.Add(this.txtMessage);
			this.grpErrorReporting.Controls.Add(this.lblLicenceNumber);
			this.grpErrorReporting.Controls.Add(this.txtLicenceNumber);
			this.grpErrorReporting.Controls.Add(this.lblInternalInformation);
			this.grpErrorReporting.Controls.Add(this.txtInternalInformation);
			this.grpErrorReporting.Location = new System.Drawing.Point(12, 52);
			this.grpErrorReporting.Name = "grpErrorReporting";
			this.grpErrorReporting.Size = new System.Drawing.Size(460, 270);
			this.grpErrorReporting.TabIndex = 1;
			this.grpErrorReporting.TabStop = false;
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 20);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(440, 16);
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new System.Drawing.Point(8, 38);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.Size = new System.Drawing.Size(440, 90);
			this.txtMessage.TabIndex = 0;
			// 
			// lblLicenceNumber
			// 
			this.lblLicenceNumber.Location = new System.Drawing.Point(8, 136);
			this.lblLicenceNumber.Name = "lblLicenceNumber";
			this.lblLicenceNumber.Size = new System.Drawing.Size(140, 16);
			// 
			// txtLicenceNumber
			// 
			this.txtLicenceNumber.Location = new System.Drawing.Point(150, 133);
			this.txtLicenceNumber.Name = "txtLicenceNumber";
			this.txtLicenceNumber.ReadOnly = true;
			this.txtLicenceNumber.Size = new System.Drawing.Size(298, 20);
			// 
			// lblInternalInformation
			// 
			this.lblInternalInformation.Location = new System.Drawing.Point(8, 160);
			this.lblInternalInformation.Name = "lblInternalInformation";
			this.lblInternalInformation.Size = new System.Drawing.Size(440, 16);
			// 
			// txtInternalInformation
			// 
			this.txtInternalInformation.Location = new System.Drawing.Point(8, 178);
			this.txtInternalInformation.Multiline = true;
			this.txtInternalInformation.Name = "txtInternalInformation";
			this.txtInternalInformation.ReadOnly = true;
			this.txtInternalInformation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInternalInformation.Size = new System.Drawing.Size(440, 82);
			// 
			// btnSend
			// 
			this.btnSend.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSend.Location = new System.Drawing.Point(266, 330);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(100, 25);
			this.btnSend.TabIndex = 2;
			// 
			// btnDoNotSend
			// 
			this.btnDoNotSend.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDoNotSend.Location = new System.Drawing.Point(372, 330);
			this.btnDoNotSend.Name = "btnDoNotSend";
			this.btnDoNotSend.Size = new System.Drawing.Size(100, 25);
			this.btnDoNotSend.TabIndex = 3;
			// 
			// ErrorReportingForm
			// 
			this.AcceptButton = this.btnSend;
			this.CancelButton = this.btnDoNotSend;
			this.ClientSize = new System.Drawing.Size(484, 366);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.grpErrorReporting);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.btnDoNotSend);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorReportingForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.grpErrorReporting.ResumeLayout(false);
			this.grpErrorReporting.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.GroupBox grpErrorReporting;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Label lblLicenceNumber;
		private System.Windows.Forms.TextBox txtLicenceNumber;
		private System.Windows.Forms.Label lblInternalInformation;
		private System.Windows.Forms.TextBox txtInternalInformation;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnDoNotSend;
	}
}
