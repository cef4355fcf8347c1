using System;

namespace FennoLix.SingleInstance
{
	/// <summary>
	/// Carries the command-line arguments of an instance that was started while another one ran.
	/// </summary>
	public class InstanceOpenedEventArgs : EventArgs
	{
		private string[] _Arguments;

		public string[] Arguments
		{
			get { return _Arguments; }
		}

		public InstanceOpenedEventArgs(string[] astrArguments)
		{
			_Arguments = astrArguments;
		}
	}
}
