/*
 * Speaks the FTP control protocol over TCP port 21 and moves listings and files over passive-mode
 * data connections. Every command goes through SendCommand and is followed by reading one reply,
 * which keeps replies in step with commands; a skipped read would hand the next command the wrong
 * reply. A multi-line reply is reduced to its last line and split into a numeric code and text,
 * and codes of 400 or higher count as errors. The constructor logs on and switches to binary mode,
 * and Dispose sends QUIT and closes the socket.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace FennoLix.FTPConnection
{
	/// <summary>
	/// Carries progress after each byte: the count so far and the total, which is -1 when the total
	/// is not known.
	/// </summary>
	public class ByteTransmittedEventArgs
	{
		private int _BytesTransmitted;
		private int _BytesTotal;

		public int BytesTransmitted
		{
			get { return _BytesTransmitted; }
		}

		public int BytesTotal
		{
			get { return _BytesTotal; }
		}

		public ByteTransmittedEventArgs(int nBytesTransmitted, int nBytesTotal)
		{
			_BytesTransmitted = nBytesTransmitted;
			_BytesTotal = nBytesTotal;
		}
	}

	public class Connection : IDisposable
	{
		private TcpClient _TcpClient;
		private NetworkStream _NetworkStream;
		private StreamReader _Reader;
		private TransferType _TransferType;

		public TransferType TransferType
		{
			get { return _TransferType; }
			set 
			{ 
				if(_TransferType == value)
					return;

				_TransferType = value;

				switch (_TransferType)		
				{
					case TransferType.ASCII:
					SendCommand("TYPE A");
					this.ReadAnswerAndCheckForErrors();
					break;
					
					case TransferType.Binary:
					SendCommand("TYPE I");
					this.ReadAnswerAndCheckForErrors();
					break;
				}
			}
		}

		public Connection(string strHost, string strUsername, string strPassword)
		{
			_TcpClient = new TcpClient(strHost, 21);
			_NetworkStream = _TcpClient.GetStream();
			_Reader = new StreamReader(_NetworkStream, Encoding.ASCII);

			try
			{
				// The greeting must be read before the first command, or every later reply would
				// be one behind.
				ReadAnswerAsString();
				Logon(strUsername, strPassword);
				this.TransferType = TransferType.Binary;
			}
			catch
			{
				// No connection reaches the caller, so it is closed here.
				_TcpClient.Close();
				throw;
			}
		}

		private void Logon(string strUsername, string strPassword)
		{
			SendCommand("USER " + strUsername);
			ReadAnswerAndCheckForErrors();
			SendCommand("PASS " + strPassword);
			ReadAnswerAndCheckForErrors();
		}

		/// <summary>
		/// Changes the working directory on the FTP server
		/// </summary>
		/// <param name="strDirectory">Target directory</param>
		public void ChangeDirectory(string strDirectory)
		{
			SendCommand("CWD " + strDirectory);
			ReadAnswerAndCheckForErrors();
		}

		/// <summary>
		/// Gets whether the directory exists.
		/// </summary>
		/// <param name="strDirectory">Directory to check</param>
		/// <returns>TRUE if the directory exists else FALSE</returns>
		public bool DirectoryExists(string strDirectory)
		{
			// The check changes into the directory, so the working directory is taken before
			// and set again afterwards.
			SendCommand("PWD");
			string strCurrent = ReadAnswer().Message;
			int nStart = strCurrent.IndexOf('"') + 1;
			// For the reply 257 "/a""b" is current, the text between the first and last quote is
			// /a""b, and undoing the doubled quotes gives /a"b.
			strCurrent = strCurrent.Substring(nStart, strCurrent.LastIndexOf('"') - nStart).Replace("\"\"", "\"");

			SendCommand("CWD " + strDirectory);

			if (IsError(ReadAnswer()))
				return false;

			ChangeDirectory(strCurrent);
			return true;
		}

		public void CreateDirectory(string strDirectory)
		{
			SendCommand("MKD " + strDirectory);
			ReadAnswerAndCheckForErrors();
		}

		public void DeleteDirectory(string strDirectory)
		{
			SendCommand("RMD " + strDirectory);
			ReadAnswerAndCheckForErrors();
		}

		public void DeleteFile(string strFile)
		{
			SendCommand("DELE " + strFile);
			ReadAnswerAndCheckForErrors();
		}

		public void Noop()
		{
			SendCommand("NOOP");
			ReadAnswerAndCheckForErrors();
		}

		public int GetSize(string strFile)
		{
			Answer oAnswer = null;

			try
			{
				SendCommand("SIZE " + strFile);
				oAnswer = ReadAnswer();

				if (IsError(oAnswer))
					return -1;

				// On success the text after the code is taken as the size, so "213 1024" gives
				// 1024.
				return Convert.ToInt32(oAnswer.Message);
			}
			catch (FormatException)
			{
				// A null answer means the FormatException came from parsing the reply code itself,
				// so it is rethrown as is; otherwise the full reply text goes into the new
				// exception.
				if (oAnswer == null)
					throw;

				throw new InvalidOperationException(oAnswer.ToString());
			}
		}

		public bool FileExists(string strFile)
		{
			// Any error reply to SIZE counts as a missing file, including a server that does not
			// support SIZE.
			return GetSize(strFile) != -1;
		}

		public void Chmod(string strFile, string strChmod)
		{
			SendCommand(string.Format("SITE chmod {0} {1}", strChmod, strFile));
			// The reply is read so later commands get their own replies; its code is not checked.
			ReadAnswer(); 
		}

		public string ListDirectory()
		{
			try
			{
				// Passivemodus starten
				PassiveAnswer oAnswer = EnterPassiveMode();

				// The data connection is opened to the address and port from the PASV reply before
				// LIST is sent.
				using (DataConnection dc = new DataConnection(oAnswer.IPAddress, oAnswer.Port))
				{
					// Den LIST Befehl an den Server senden
					SendCommand("LIST");
					// Antwort vom Server lesen
					ReadAnswer();

					using (StreamReader sr = new StreamReader(dc.Stream, Encoding.ASCII))
					{
						StringBuilder oStringBuilder = new StringBuilder();

						while (!sr.EndOfStream)
						{
							oStringBuilder.Append(sr.ReadToEnd());
						}

						// The completion reply is read only after the server has closed the data
						// connection, which ReadToEnd waits for.
						ReadAnswer();
						return oStringBuilder.ToString();
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		public event ByteTransmittedHandler ByteStored;

		public void StoreFile(string strFilename, Stream oStream, int nLength)
		{
			try
			{
				int nByte = 0;

				// Passivmodus starten
				PassiveAnswer oAnswer = EnterPassiveMode();

				// Leaving this using block closes the data connection, which tells the server the
				// file is complete; the final reply after it is read but not checked.
				using (DataConnection dataConnection = new DataConnection(oAnswer.IPAddress, oAnswer.Port))
				{
					// Den STOR Befehl an den Server senden
					SendCommand("STOR " + strFilename);
					// Antwort vom Server lesen
					ReadAnswerAndCheckForErrors();

					// Copies one byte at a time and raises ByteStored after each, so a handler is
					// called up to nLength times for one upload.
					while (oStream.CanRead && (nByte < nLength))
					{
						nByte++;
						dataConnection.Stream.WriteByte((byte)oStream.ReadByte());

						if (ByteStored != null)
							ByteStored(this, new ByteTransmittedEventArgs(nByte, nLength));

					}
				}

				// Antwort vom server lesen
				ReadAnswer();
			}
			catch (Exception)
			{
				throw;
			}
		}

		public event ByteTransmittedHandler ByteLoaded;

		public void LoadFile(string strFilename, Stream oStream)
		{
			try
			{
				int nByte = 0;

				// Passivmodus starten
				PassiveAnswer oAnswer = EnterPassiveMode();

				using (DataConnection dataConnection = new DataConnection(oAnswer.IPAddress, oAnswer.Port))
				{
					// Den RETR Befehl an den Server senden
					SendCommand("RETR " + strFilename);
					// Antwort vom Server lesen
					ReadAnswerAndCheckForErrors();
					
					// Reads until ReadByte returns -1, which means the server has closed the data
					// connection at the end of the file.
					while((dataConnection.Stream.CanRead))
					{
						nByte++;

						int nReadByte = dataConnection.Stream.ReadByte();

						if (nReadByte == -1)
							break;

						oStream.WriteByte((byte)nReadByte);

						// The total is passed as -1 because the file size is not asked for before
						// RETR.
						if (ByteLoaded != null)
							ByteLoaded(this, new ByteTransmittedEventArgs(nByte, -1));
					}
				}

				// Antwort vom server lesen
				ReadAnswer();
			}
			catch (Exception)
			{
				throw;
			}
		}

		private PassiveAnswer ReadPassiveAnswer()
		{
			Answer oAnswer = ParseAnswer(ReadAnswerAsString());
			return new PassiveAnswer(oAnswer.Number, oAnswer.Message);
		}

		public void Logoff()
		{
			SendCommand("QUIT");
			// Only the reply line is read, so an error reply to QUIT does not throw.
			ReadAnswerAsString();
		}

		private void SendCommand(string strCommand)
		{
			// Rejecting CR and LF keeps an argument such as a file name from ending the command
			// line and starting a second command.
			if (strCommand.IndexOf('\r') >= 0 || strCommand.IndexOf('\n') >= 0)
				throw new ArgumentException("Invalid command");

			byte[] aoCommand = Encoding.ASCII.GetBytes(strCommand);
			_NetworkStream.Write(aoCommand, 0, aoCommand.Length);
			_NetworkStream.Write(new byte[] { 13, 10 }, 0, 2);
			_NetworkStream.Flush();
		}

		/// <summary>
		/// Enables the passive mode
		/// </summary>
		private PassiveAnswer EnterPassiveMode()
		{
			SendCommand("PASV");
			return ReadPassiveAnswer();
		}

		private Answer ReadAnswer()
		{
			return ParseAnswer(ReadAnswerAsString());
		}

		private static bool IsError(Answer oResult)
		{
			// FTP codes 4xx and 5xx mark failures; 1xx to 3xx count as success here.
			if (oResult.Number >= 400)
				return true;

			return false;
		}

		private string ReadAnswerAsString()
		{
			string strAnswer = _Reader.ReadLine();

			// A reply of several lines starts with "123-" and ends with the line "123 ...".
			if (strAnswer != null && strAnswer.Length > 3 && strAnswer[3] == '-')
			{
				// For a first line "230-Welcome" the loop skips lines until one starts with "230
				// ", and that last line is the result.
				string strLastLine = strAnswer.Substring(0, 3) + " ";

				while (strAnswer != null && !strAnswer.StartsWith(strLastLine))
					strAnswer = _Reader.ReadLine();
			}

			return strAnswer;
		}

		private void ReadAnswerAndCheckForErrors()
		{
			Answer oAnswer = ReadAnswer();
			if (IsError(oAnswer))
				throw new FTPException(string.Format(LocalizationMM.FTPConnection_OperationFailed, oAnswer.Message));
		}

		private Answer ParseAnswer(string strResult)
		{
			int nIndex = strResult.IndexOf(' ');
			// Splits at the first space, so "230 Login successful" gives code 230 and text "Login
			// successful"; a line with no space makes Substring throw.
			return new Answer(Convert.ToInt32(strResult.Substring(0, nIndex)), strResult.Substring(nIndex + 1));
		}

		public void Dispose()
		{
			try
			{
				// QUIT is only sent while the socket is connected; the finally block closes
				// reader, stream and socket even if QUIT fails.
				if (_TcpClient != null && _TcpClient.Connected)
					Logoff();
			}
			finally
			{
				if (_Reader != null)
					_Reader.Dispose();

				if(_NetworkStream != null)
					_NetworkStream.Dispose();

				if (_TcpClient != null)
					_TcpClient.Close();
			}
		}

		private class Answer
		{
			public int Number;
			public string Message;

			public Answer(int nNumber, string strMessage)
			{
				Number = nNumber;
				Message = strMessage;
			}

			public override string ToString()
			{
				return string.Format("{0} {1}", Number, Message);
			}
		}

		private class PassiveAnswer : Answer
		{
			/// <summary>
			/// IP Address
			/// </summary>
			public IPAddress IPAddress;

			/// <summary>
			/// Port
			/// </summary>
			public int Port;

			public PassiveAnswer(int nNumber, string strMessage)
				: base(nNumber, strMessage)
			{
				int nStart = strMessage.IndexOf('(');
				int nEnd = strMessage.IndexOf(')');

				string strParentheses = strMessage.Substring(nStart + 1, nEnd - nStart - 1);
				string[] aoNumbers = strParentheses.Split(',');

				byte nByte0 = Convert.ToByte(aoNumbers[0]);
				byte nByte1 = Convert.ToByte(aoNumbers[1]);
				byte nByte2 = Convert.ToByte(aoNumbers[2]);
				byte nByte3 = Convert.ToByte(aoNumbers[3]);

				int nPortNumber0 = Convert.ToByte(aoNumbers[4]);
				int nPortNumber1 = Convert.ToByte(aoNumbers[5]);

				// Create IP 
				IPAddress = new IPAddress(new[] {nByte0,nByte1,nByte2,nByte3});

				// Create Port
				Port = nPortNumber0 * 256 + nPortNumber1;
			}
		}
	}
}
