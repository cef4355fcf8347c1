/*
 * Sends an activation request when the dialog is shown and closes it once the answer is in. Shown
 * starts a background thread that posts the key, product title and reference number as form values
 * and parses the reply. The outcome goes back to the UI thread through BeginInvoke, which stores
 * ReturnState and ReturnKey, reports success and closes the form. Callers set the three input
 * properties before showing the dialog and read the results after it closes.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace FennoLix.Activation
{
	/// <summary>
	/// Sends an activation key to the maker's activation server and keeps its answer: the first
	/// line is the ActivationState, the second the key returned on success.
	/// </summary>
	public partial class ActivationForm : Form
	{
		/// <summary>
		/// Address of the activation service, on the maker's update host.
		/// </summary>
		public const string ActivationUrl = "http://www.backup-updates.example/mgmt/activation.php";

		private string _ProductTitle;
		private string _ActivationKey;
		private int _RefNumber;
		private ActivationState _ReturnState = ActivationState.Failed;
		private string _ReturnKey;

		public string ProductTitle
		{
			get { return _ProductTitle; }
			set { _ProductTitle = value; }
		}

		public string ActivationKey
		{
			get { return _ActivationKey; }
			set { _ActivationKey = value; }
		}

		public int RefNumber
		{
			get { return _RefNumber; }
			set { _RefNumber = value; }
		}

		public ActivationState ReturnState
		{
			get { return _ReturnState; }
		}

		public string ReturnKey
		{
			get { return _ReturnKey; }
		}

		public ActivationForm()
		{
			InitializeComponent();
			this.Text = LocalizationMM.Activation_FormTitle;
		}

		private void ActivationForm_Shown(object sender, EventArgs e)
		{
			// This is filled here and not in the constructor because ProductTitle is set after
			// construction.
			lblDescription.Text = string.Format(LocalizationMM.Activation_ActivationDescription, _ProductTitle);

			Thread oThread = new Thread(RequestActivation);
			// A background thread does not keep the process alive if the request hangs after the
			// main window has closed.
			oThread.IsBackground = true;
			oThread.Start();
		}

		private void RequestActivation()
		{
			ActivationState eState = ActivationState.Failed;
			string strKey = null;

			try
			{
				NameValueCollection oValues = new NameValueCollection();
				oValues["key"] = _ActivationKey;
				oValues["product"] = _ProductTitle;
				oValues["ref"] = _RefNumber.ToString(CultureInfo.InvariantCulture);

				using (WebClient oClient = new WebClient())
				{
					string[] astrLines = Encoding.UTF8.GetString(oClient.UploadValues(ActivationUrl, oValues))
						.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

					// A reply of "Successful" and then "K1" on the next line gives state
					// Successful and key "K1"; a first line that does not parse gives Failed, and
					// a key is taken only on success with a second line present.
					if (!Enum.TryParse(astrLines[0].Trim(), out eState))
						eState = ActivationState.Failed;
					else if (eState == ActivationState.Successful && astrLines.Length > 1)
						strKey = astrLines[1].Trim();
				}
			}
			catch (WebException)
			{
				eState = ActivationState.Failed;
			}

			// Fields and controls are written on the UI thread, so the worker hands its local
			// results over in this delegate instead of setting them itself.
			this.BeginInvoke(new ThreadStart(delegate
			{
				_ReturnState = eState;
				_ReturnKey = strKey;

				if (eState == ActivationState.Successful)
					MessageBox.Show(this, LocalizationMM.Activation_Successful, LocalizationMM.Activation_SuccessTitle);

				this.Close();
			}));
		}
	}
}
