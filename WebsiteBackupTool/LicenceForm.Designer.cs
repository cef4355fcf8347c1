namespace WebsiteBackupTool
{
    partial class LicenceForm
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
            this.lbl3Steps = new System.Windows.Forms.Label();
            this.grpLicence = new System.Windows.Forms.GroupBox();
            this.lblStep1 = new System.Windows.Forms.Label();
            this.lblLicencee = new System.Windows.Forms.Label();
            this.txtLicencee = new System.Windows.Forms.TextBox();
            this.lblStep2 = new System.Windows.Forms.Label();
            this.lblRequestKey = new System.Windows.Forms.Label();
            this.txtRequestKey = new System.Windows.Forms.TextBox();
            this.lblStep3 = new System.Windows.Forms.Label();
            this.txtResponseKey = new System.Windows.Forms.TextBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.grpActivation = new System.Windows.Forms.GroupBox();
            this.lblActivationDescription = new System.Windows.Forms.Label();
            this.lblActivationKey = new System.Windows.Forms.Label();
            this.txtActivationKey = new System.Windows.Forms.TextBox();
            this.btnActivate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpLicence.SuspendLayout();
            this.grpActivation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl3Steps
            // 
            this.lbl3Steps.Location = new System.Drawing.Point(12, 9);
            this.lbl3Steps.Name = "lbl3Steps";
            this.lbl3Steps.Size = new System.Drawing.Size(440, 18);
            this.lbl3Steps.TabIndex = 0;
            // 
            // grpLicence
            // 
            this.grpLicence.Controls.Add(this.lblStep1);
            this.grpLicence.Controls.Add(this.lblLicencee);
            this.grpLicence.Controls.Add(this.txtLicencee);
            this.grpLicence.Controls.Add(this.lblStep2);
            this.grpLicence.Controls.Add(this.lblRequestKey);
            this.grpLicence.Controls.Add(this.txtRequestKey);
            this.grpLicence.Controls.Add(this.lblStep3);
            this.grpLicence.Controls.Add(this.txtResponseKey);
            this.grpLicence.Controls.Add(this.btnAccept);
            this.grpLicence.Location = new System.Drawing.Point(12, 30);
            this.grpLicence.Name = "grpLicence";
            this.grpLicence.Size = new System.Drawing.Size(440, 190);
            this.grpLicence.TabIndex = 1;
            // 
            // lblStep1
            // 
            this.lblStep1.Location = new System.Drawing.Point(10, 20);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(420, 16);
            this.lblStep1.TabIndex = 2;
            // 
            // lblLicencee
            // 
            this.lblLicencee.Location = new System.Drawing.Point(10, 42);
            this.lblLicencee.Name = "lblLicencee";
            this.lblLicencee.Size = new System.Drawing.Size(130, 16);
            this.lblLicencee.TabIndex = 3;
            // 
            // txtLicencee
            // 
            this.txtLicencee.Location = new System.Drawing.Point(145, 39);
            this.txtLicencee.Name = "txtLicencee";
            this.txtLicencee.Size = new System.Drawing.Size(285, 20);
            this.txtLicencee.TabIndex = 4;
            this.txtLicencee.TextChanged += new System.EventHandler(this.txtLicencee_TextChanged);
            // 
            // lblStep2
            // 
            this.lblStep2.Location = new System.Drawing.Point(10, 68);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(420, 16);
            this.lblStep2.TabIndex = 5;
            // 
            // lblRequestKey
            // 
            this.lblRequestKey.Location = new System.Drawing.Point(10, 90);
            this.lblRequestKey.Name = "lblRequestKey";
            this.lblRequestKey.Size = new System.Drawing.Size(130, 16);
            this.lblRequestKey.TabIndex = 6;
            // 
            // txtRequestKey
            // 
            this.txtRequestKey.Location = new System.Drawing.Point(145, 87);
            this.txtRequestKey.Name = "txtRequestKey";
            this.txtRequestKey.Size = new System.Drawing.Size(285, 20);
            this.txtRequestKey.TabIndex = 7;
            this.txtRequestKey.ReadOnly = true;
            // 
            // lblStep3
            // 
            this.lblStep3.Location = new System.Drawing.Point(10, 116);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new System.Drawing.Size(420, 16);
            this.lblStep3.TabIndex = 8;
            // 
            // txtResponseKey
            // 
            this.txtResponseKey.Location = new System.Drawing.Point(10, 138);
            this.txtResponseKey.Name = "txtResponseKey";
            this.txtResponseKey.Size = new System.Drawing.Size(420, 20);
            this.txtResponseKey.TabIndex = 9;
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(330, 162);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(100, 23);
            this.btnAccept.TabIndex = 10;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // grpActivation
            // 
            this.grpActivation.Controls.Add(this.lblActivationDescription);
            this.grpActivation.Controls.Add(this.lblActivationKey);
            this.grpActivation.Controls.Add(this.txtActivationKey);
            this.grpActivation.Controls.Add(this.btnActivate);
            this.grpActivation.Location = new System.Drawing.Point(12, 226);
            this.grpActivation.Name = "grpActivation";
            this.grpActivation.Size = new System.Drawing.Size(440, 120);
            this.grpActivation.TabIndex = 11;
            // 
            // lblActivationDescription
            // 
            this.lblActivationDescription.Location = new System.Drawing.Point(10, 20);
            this.lblActivationDescription.Name = "lblActivationDescription";
            this.lblActivationDescription.Size = new System.Drawing.Size(420, 42);
            this.lblActivationDescription.TabIndex = 12;
            // 
            // lblActivationKey
            // 
            this.lblActivationKey.Location = new System.Drawing.Point(10, 68);
            this.lblActivationKey.Name = "lblActivationKey";
            this.lblActivationKey.Size = new System.Drawing.Size(130, 16);
            this.lblActivationKey.TabIndex = 13;
            // 
            // txtActivationKey
            // 
            this.txtActivationKey.Location = new System.Drawing.Point(145, 65);
            this.txtActivationKey.Name = "txtActivationKey";
            this.txtActivationKey.Size = new System.Drawing.Size(285, 20);
            this.txtActivationKey.TabIndex = 14;
            // 
            // btnActivate
            // 
            this.btnActivate.Location = new System.Drawing.Point(330, 90);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(100, 23);
            this.btnActivate.TabIndex = 15;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(352, 354);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // LicenceForm
            // 
            this.ClientSize = new System.Drawing.Size(464, 389);
            this.Controls.Add(this.lbl3Steps);
            this.Controls.Add(this.grpLicence);
            this.Controls.Add(this.grpActivation);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "LicenceForm";
            this.grpLicence.ResumeLayout(false);
            this.grpLicence.PerformLayout();
            this.grpActivation.ResumeLayout(false);
            this.grpActivation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl3Steps;
        private System.Windows.Forms.GroupBox grpLicence;
        private System.Windows.Forms.Label lblStep1;
        private System.Windows.Forms.Label lblLicencee;
        private System.Windows.Forms.TextBox txtLicencee;
        private System.Windows.Forms.Label lblStep2;
        private System.Windows.Forms.Label lblRequestKey;
        private System.Windows.Forms.TextBox txtRequestKey;
        private System.Windows.Forms.Label lblStep3;
        private System.Windows.Forms.TextBox txtResponseKey;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.GroupBox grpActivation;
        private System.Windows.Forms.Label lblActivationDescription;
        private System.Windows.Forms.Label lblActivationKey;
        private System.Windows.Forms.TextBox txtActivationKey;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Button btnClose;
    }
}
