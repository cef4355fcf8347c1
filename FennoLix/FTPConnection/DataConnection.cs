/*
 * Opens a TCP connection to a given address and port and exposes its network stream until
 * disposed.
 */
using System;
using System.Net;
using System.IO;
using System.Net.Sockets;

namespace FennoLix.FTPConnection
{
	internal class DataConnection : IDisposable
	{
		private TcpClient _TcpClient;
		private Stream _Stream;

		public DataConnection(IPAddress oAddress, int nPort)
		{
			_TcpClient = new TcpClient(oAddress.ToString(), nPort);
			_Stream = _TcpClient.GetStream();
		}

		public Stream Stream
		{
			get { return _Stream; }
		}

		/// <summary>
		/// Disposes the stream first, then closes the client that owns it.
		/// </summary>
		public void Dispose()
		{
			if (_Stream != null) 
			{
				_Stream.Dispose();
			}
			if(_TcpClient != null)
			{
				_TcpClient.Close();
			}
		}
	}
}
