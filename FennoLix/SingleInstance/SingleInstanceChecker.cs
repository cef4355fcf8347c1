using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FennoLix.SingleInstance
{
	/// <summary>
	/// Tells whether another instance of a program runs. The first instance listens on a loopback
	/// port derived from the program name; a later instance hands its command-line arguments to it
	/// there, and the first one raises InstanceOpened with them (on a background thread).
	/// </summary>
	public class SingleInstanceChecker : IDisposable
	{
		private TcpListener _Listener;
		private int _Port;

		public event InstanceOpenedHandler InstanceOpened;

		public SingleInstanceChecker(string strProgramName)
		{
			int nHash = 0;

			foreach (char c in strProgramName)
				nHash = (nHash * 31 + c) % 10000;

			_Port = 40000 + nHash;

			try
			{
				_Listener = new TcpListener(IPAddress.Loopback, _Port);
				_Listener.Start();

				Thread oThread = new Thread(Listen);
				oThread.IsBackground = true;
				oThread.Start();
			}
			catch (SocketException)
			{
				_Listener = null;
			}
		}

		/// <summary>
		/// Gets whether another instance of the program was running when this one started.
		/// </summary>
		public bool IsAnotherInstanceRunning
		{
			get { return _Listener == null; }
		}

		/// <summary>
		/// Hands the arguments to the instance that runs.
		/// </summary>
		public void SendArguments(string[] astrArguments)
		{
			using (TcpClient oClient = new TcpClient())
			{
				oClient.Connect(IPAddress.Loopback, _Port);

				using (StreamWriter oWriter = new StreamWriter(oClient.GetStream(), Encoding.UTF8))
				{
					foreach (string strArgument in astrArguments)
						oWriter.WriteLine(strArgument);
				}
			}
		}

		private void Listen()
		{
			try
			{
				while (true)
				{
					using (TcpClient oClient = _Listener.AcceptTcpClient())
					using (StreamReader oReader = new StreamReader(oClient.GetStream(), Encoding.UTF8))
					{
						string strArguments = oReader.ReadToEnd();
						string[] astrArguments = strArguments.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

						if (InstanceOpened != null)
							InstanceOpened(this, new InstanceOpenedEventArgs(astrArguments));
					}
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			catch (InvalidOperationException)
			{
				// The listener was stopped when the checker was disposed.
			}
		}

		public void Dispose()
		{
			if (_Listener != null)
				_Listener.Stop();
		}
	}
}
