using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// Runs WinForms code on its own STA thread and answers the modal dialogs it opens, as a user
	/// would, from a timer that looks at the open forms.
	/// </summary>
	public static class Ui
	{
		public static void Run(Action oAction)
		{
			Exception oError = null;
			Thread oThread = new Thread(delegate ()
			{
				try { oAction(); }
				catch (Exception oException) { oError = oException; }
			});
			oThread.SetApartmentState(ApartmentState.STA);
			oThread.Start();

			if (!oThread.Join(TimeSpan.FromMinutes(3)))
				throw new TimeoutException("UI action did not end");
			if (oError != null)
				ExceptionDispatchInfo.Capture(oError).Throw();
		}

		/// <summary>
		/// Runs oAction; every form that becomes visible meanwhile is handed to oAnswer once.
		/// Returns the captions of those forms in the order they opened.
		/// </summary>
		public static List<string> WithDialogs(Action oAction, Action<Form> oAnswer)
		{
			HashSet<Form> oSeen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			List<string> oCaptions = new List<string>();

			using (System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer())
			{
				oTimer.Interval = 200;
				oTimer.Tick += delegate
				{
					foreach (Form oForm in Application.OpenForms.Cast<Form>().ToList())
					{
						if (oForm.Visible && oSeen.Add(oForm))
						{
							oCaptions.Add(oForm.Text);
							oAnswer(oForm);
						}
					}
				};
				oTimer.Start();
				oAction();
			}
			return oCaptions;
		}

		/// <summary>
		/// Finds a control of a form by its designer name.
		/// </summary>
		public static T Find<T>(Control oParent, string strName) where T : Control
		{
			return (T)oParent.Controls.Find(strName, true).First();
		}
	}
}
