/*
 * Shows a fixed dialog, with the password typed into a masked box, whose OK and Cancel buttons
 * close it with the matching DialogResult; the caller reads Password afterwards.
 */
using System.Windows.Forms;

namespace FennoLix.WebsiteBackupTool
{
	/// <summary>
	/// Asks for the password of an encrypted profile file.
	/// </summary>
	public partial class PasswordInputForm : Form
	{
		public string Password
		{
			get { return txtPassword.Text; }
		}

		public PasswordInputForm()
		{
			InitializeComponent();

			// Captions come from resources here, after InitializeComponent, because the designer
			// sets no texts.
			this.Text = LocalizationELVAZO.PasswordInputForm_FormTitle;
			lblTitle.Text = LocalizationELVAZO.PasswordInputForm_Title;
			lblDescription.Text = LocalizationELVAZO.PasswordInputForm_Description;
			btnOK.Text = LocalizationELVAZO.PasswordInputForm_OK;
			btnCancel.Text = LocalizationELVAZO.PasswordInputForm_Cancel;
		}
	}
}
