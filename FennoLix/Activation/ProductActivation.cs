/*
 * Shows a modal activation dialog for a product and turns its outcome into either the returned key
 * or a message box, and separately checks a stored activation key by hashing.
 */
using System.Windows.Forms;

namespace FennoLix.Activation
{
	public static class ProductActivation
	{
		public static string ActivateProduct(Form oForm, string strActivationKey, string strProduct, int nRefNumber)
		{
			using (ActivationForm frm = new ActivationForm())
			{
				frm.ProductTitle = strProduct;
				frm.ActivationKey = strActivationKey;
				frm.RefNumber = nRefNumber;

				// The dialog is modal, so ReturnState and ReturnKey are read only after the user
				// has closed it.
				frm.ShowDialog(oForm);

				switch (frm.ReturnState)
				{
					case ActivationState.Failed:
						MessageBox.Show(oForm, LocalizationMM.Activation_ActivationFailed, LocalizationMM.Activation_FailedTitle);
						return null;

					case ActivationState.AlreadyActivated:
						MessageBox.Show(oForm, LocalizationMM.Activation_AlreadyActivated, LocalizationMM.Activation_FailedTitle);
						return null;

					case ActivationState.InvalidKey:
						MessageBox.Show(oForm, LocalizationMM.Activation_InvalidKey, LocalizationMM.Activation_FailedTitle);
						return null;

					case ActivationState.Successful:
						return frm.ReturnKey;
				}

				// Any other state, including one not listed above, ends with null and no message.
				return null;
			}
		}

		public static bool IsActivated(string strLicenceKey, string strActivationKey, string strProductname)
		{
			// For licence key "ABC" and product "Tool" the expected activation key is the Sha1
			// result of "ABCTool"; the string comparison is ordinal and case-sensitive.
			string strKey = CreateValidationKey(strLicenceKey, strProductname);
			return strKey == strActivationKey;
		}

		internal static string CreateValidationKey(string strActivationKey, string strProductname)
		{
			string strKey = StringManipulation.Sha1(strActivationKey + strProductname);
			return strKey;
		}
	}
}
