/*
 * Shows an about dialog whose texts all come from Localization, with the product version in the
 * title and the licence state read from the shared ProgramData. The constructor fills the texts,
 * then ShowLicence writes either a single unregistered line or a four-line licence summary and
 * labels the register button to match. The register button opens a LicenceForm on the same
 * ProgramData, and once that dialog closes, ShowLicence runs again so the box shows the current
 * licence state. The link label hands its own text to Process.Start.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using FennoLix.WebsiteBackupTool;

namespace WebsiteBackupTool
{
    /// <summary>
    /// Shows the program version and the licence data.
    /// </summary>
    public partial class AboutBox : Form
    {
        /// <summary>
        /// Shared with LicenceForm, which changes its LicenceData; ShowLicence re-reads it after
        /// every registration attempt.
        /// </summary>
        private ProgramData _Data;

        public AboutBox(ProgramData oData)
        {
            InitializeComponent();
            _Data = oData;

            this.Text = Localization.AboutBox_FormTitle;
            picBanner.Image = Localization.aboutbox_banner;
            lblTitle.Text = string.Format(Localization.AboutBox_Title, Application.ProductVersion);
            lblDescription.Text = Localization.AboutBox_Description;
            lnkUrl.Text = Localization.AboutBox_Url;
            btnClose.Text = Localization.AboutBox_Close;
            ShowLicence();
        }

        private void ShowLicence()
        {
            LicenceData oLicence = _Data.LicenceData;

            if (!oLicence.IsLicenced)
            {
                lblLicence.Text = Localization.AboutBox_Licencee + " " + Localization.AboutBox_Unregistered;
                btnRegister.Text = Localization.AboutBox_Register;
                return;
            }

            // AllowedProfiles of -1 and a LicencedUntil of DateTime.MinValue both show the
            // unlimited text; for example, 5 profiles shows "5".
            lblLicence.Text = string.Join(Environment.NewLine, new[] {
                Localization.AboutBox_Licencee + " " + oLicence.LicenceName,
                Localization.AboutBox_LicenceKey + " " + oLicence.LicenceNumber,
                Localization.AboutBox_LicenceProfilecount + " " + (oLicence.AllowedProfiles == -1 ? Localization.AboutBox_Unlimited : oLicence.AllowedProfiles.ToString()),
                Localization.AboutBox_LicenceDuration + " " + (oLicence.LicencedUntil == DateTime.MinValue ? Localization.AboutBox_Unlimited : oLicence.LicencedUntil.ToShortDateString()) });
            btnRegister.Text = Localization.AboutBox_ExtendLicence;
        }

        private void lnkUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The shell opens whatever the localized link text holds, so that text must be a URL
            // or path.
            Process.Start(lnkUrl.Text);
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            using (LicenceForm oForm = new LicenceForm(_Data))
            {
                // The dialog result is ignored because ShowLicence below re-reads the data either
                // way.
                oForm.ShowDialog(this);
            }
            ShowLicence();
        }
    }
}
