/*
 * Lets the user register the program in one of two ways, both writing into the shared
 * ProgramData's LicenceData. In the manual way, the typed licensee name yields a challenge key
 * shown read-only, and the response key typed below is checked by SetResponseKey together with
 * that name. In the online way, an activation key is sent through
 * ProductActivation.ActivateProduct with the product name and the data's RefNumber, and the
 * returned key is stored with SetActivationKey. Either success closes the dialog with OK, while
 * each failure shows a warning and leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using FennoLix.Activation;
using FennoLix.WebsiteBackupTool;

namespace WebsiteBackupTool
{
    /// <summary>
    /// Registers the program: shows the challenge key for the licensee name and takes the response
    /// key, or activates it online with an activation key.
    /// </summary>
    public partial class LicenceForm : Form
    {
        private ProgramData _Data;

        public LicenceForm(ProgramData oData)
        {
            InitializeComponent();
            _Data = oData;

            this.Text = Localization.LicenceForm_FormTitle;
            lbl3Steps.Text = Localization.LicenceForm_3Steps;
            grpLicence.Text = Localization.LicenceForm_Group;
            lblStep1.Text = Localization.LicenceForm_Step1;
            lblLicencee.Text = Localization.LicenceForm_Licencee;
            lblStep2.Text = Localization.LicenceForm_Step2;
            lblRequestKey.Text = Localization.LicenceForm_RequestKey;
            lblStep3.Text = Localization.LicenceForm_Step3;
            btnAccept.Text = Localization.LicenceForm_Accept;
            grpActivation.Text = Localization.LicenceForm_GroupActivation;
            lblActivationDescription.Text = Localization.LicenceForm_ActivationDescriptionText;
            lblActivationKey.Text = Localization.LicenceForm_ActivationKey;
            btnActivate.Text = Localization.LicenceForm_ActivationButton;
            btnClose.Text = Localization.LicenceForm_Close;

            // Setting the text raises TextChanged when it differs, so a stored licensee name fills
            // in the request key at once; an empty name leaves both boxes empty.
            txtLicencee.Text = _Data.LicenceData.LicenceName;
        }

        private void txtLicencee_TextChanged(object sender, EventArgs e)
        {
            // A blank or whitespace-only name clears the key instead of deriving one, but a
            // non-blank name is passed untrimmed, spaces included.
            txtRequestKey.Text = txtLicencee.Text.Trim() == string.Empty ? string.Empty : _Data.LicenceData.GetChallengeKey(txtLicencee.Text);
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (txtLicencee.Text.Trim() == string.Empty)
            {
                MessageBox.Show(this, Localization.LicenceForm_EnterName, Localization.LicenceForm_WrongInput, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The untrimmed name is passed, the same text that produced the challenge key shown in
            // step two.
            if (!_Data.LicenceData.SetResponseKey(txtLicencee.Text, txtResponseKey.Text))
            {
                MessageBox.Show(this, Localization.LicenceForm_WrongKeyDescription, Localization.LicenceForm_WrongKey, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // IsPremium is read after the key is set, so it chooses the premium or plain success
            // text for the new licence.
            MessageBox.Show(this, _Data.LicenceData.IsPremium ? Localization.LicenceForm_SuccessfulPremium : Localization.LicenceForm_SuccessfulRegistered, Localization.LicenceForm_Success);
            // Setting DialogResult closes the modal form, after which AboutBox refreshes its
            // licence text.
            this.DialogResult = DialogResult.OK;
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            // Unlike the licensee name, the key is trimmed here, so the trimmed value is the one
            // sent and stored.
            string strKey = txtActivationKey.Text.Trim();
            if (strKey == string.Empty)
            {
                MessageBox.Show(this, Localization.LicenceForm_NoActivationKey, Localization.LicenceForm_InformationActivationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ActivateProduct reports a refusal itself and then returns null.
            string strActivationKey = ProductActivation.ActivateProduct(this, strKey, "Backixx", _Data.RefNumber);
            if (strActivationKey == null)
                return;

            // The typed key and the key returned online are stored together; a false result keeps
            // the form open with a warning.
            if (_Data.LicenceData.SetActivationKey(strKey, strActivationKey))
            {
                MessageBox.Show(this, Localization.LicenceForm_ActivationSuccess, Localization.LicenceForm_ActivationSuccessTitle);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(this, Localization.LicenceForm_ActivationFailed, Localization.LicenceForm_ActivationFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
