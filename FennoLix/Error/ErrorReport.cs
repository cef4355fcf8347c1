/*
 * Holds the data of one error report: its type, an assembly name, a message and, for exception
 * reports, the exception and an optional serial.
 */
using System;
using System.Windows.Forms;

namespace FennoLix.Error
{
	public class ErrorReport
	{
		private ErrorReportType _ReportType;
		private Exception _Exception;
		private string _Serial;
		private string _Message;
		private string _AssemblyName;

		public ErrorReportType ReportType
		{
			get { return _ReportType; }
			set { _ReportType = value; }
		}

		public Exception Exception
		{
			get { return _Exception; }
			set { _Exception = value; }
		}

		public string Serial
		{
			get { return _Serial; }
			set { _Serial = value; }
		}

		public string AssemblyName
		{
			get { return _AssemblyName; }
			set { _AssemblyName = value; }
		}

		public string Message
		{
			get { return _Message; }
			set { _Message = value; }
		}

		public ErrorReport(ErrorReportType eType, string strAssemblyName, string strMessage)
		{
			_AssemblyName = strAssemblyName;
			_ReportType = eType;
			_Message = strMessage;
		}

		/// <summary>
		/// Reports built from an exception always get the type ExceptionError; the first
		/// constructor is the only way to choose another type.
		/// </summary>
		public ErrorReport(string strAssemblyName, string strMessage, Exception oException)
		{
			_ReportType = ErrorReportType.ExceptionError;
			_AssemblyName = strAssemblyName;
			_Message = strMessage;
			_Exception = oException;
		}

		/// <summary>
		/// The serial is set after the chained constructor has filled the other fields.
		/// </summary>
		public ErrorReport(string strAssemblyName, string strMessage, string strSerial, Exception oException)
			: this(strAssemblyName, strMessage, oException)
		{
			_Serial = strSerial;
		}
	}
}
