using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
		private static readonly BlockingCollection<Action> _Actions = new BlockingCollection<Action>();
		private static Thread _Thread;

		/// <summary>
		/// Runs oAction on the one UI thread of the test run (Mono's WinForms marshals background
		/// results to the first thread that ran a message loop).
		/// </summary>
		public static void Run(Action oAction)
		{
			lock (_Actions)
			{
				if (_Thread == null)
				{
					_Thread = new Thread(delegate ()
					{
						foreach (Action oNext in _Actions.GetConsumingEnumerable())
							oNext();
					});
					_Thread.IsBackground = true;
					_Thread.SetApartmentState(ApartmentState.STA);
					_Thread.Start();
				}
			}

			Exception oError = null;
			ManualResetEvent oDone = new ManualResetEvent(false);
			_Actions.Add(delegate
			{
				try { oAction(); }
				catch (Exception oException) { oError = oException; }
				oDone.Set();
			});

			if (!oDone.WaitOne(TimeSpan.FromMinutes(3)))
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
			Exception oError = null;
			List<string> oCaptions = new List<string>();

			using (System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer())
			{
				oTimer.Interval = 200;
				oTimer.Tick += delegate
				{
					foreach (Form oForm in Application.OpenForms.Cast<Form>().ToList())
					{
						if (oForm.Visible && oForm.IsHandleCreated && oSeen.Add(oForm))
						{
							oCaptions.Add(oForm.Text);
							// Answered from the message loop, so that dialogs the answer opens are
							// answered too.
							Form oDialog = oForm;
							oForm.BeginInvoke(new MethodInvoker(delegate
							{
								try { oAnswer(oDialog); }
								catch (Exception oException) { oError = oError ?? oException; oDialog.Close(); }
							}));
						}
					}
				};
				oTimer.Start();
				oAction();
			}
			if (oError != null)
				ExceptionDispatchInfo.Capture(oError).Throw();
			return oCaptions;
		}

		/// <summary>
		/// Reads a private field, such as a designer control, of the program's objects.
		/// </summary>
		public static T Field<T>(object oObject, string strName)
		{
			return (T)oObject.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(oObject);
		}

		/// <summary>
		/// Calls a private event handler of the program's objects as the control would.
		/// </summary>
		public static void Call(object oObject, string strName, params object[] aoArgs)
		{
			oObject.GetType().GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oObject, aoArgs);
		}

		/// <summary>
		/// Clicks the button of a dialog (a message box too) that shows the given text.
		/// </summary>
		public static void Click(Form oForm, string strText)
		{
			foreach (Control oControl in oForm.Controls)
			{
				Button oButton = oControl as Button;
				if (oButton != null && oButton.Text.Replace("&", "") == strText)
				{
					oButton.PerformClick();
					return;
				}
			}
			throw new InvalidOperationException("no button " + strText + " in " + oForm.Text + ": " + string.Join(",", oForm.Controls.Cast<Control>().Select(c => c.Text)));
		}

		/// <summary>
		/// Answers a question with Yes; a message without that choice is closed.
		/// </summary>
		public static void Yes(Form oForm)
		{
			if (oForm.Controls.OfType<Button>().Any(b => b.Text == "Yes"))
				Click(oForm, "Yes");
			else
				oForm.Close();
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
