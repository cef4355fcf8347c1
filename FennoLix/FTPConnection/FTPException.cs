/*
 * Defines a serializable exception for FTP errors, forwarding each constructor, including the
 * protected deserialization one, to the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace FennoLix.FTPConnection
{
	[Serializable()]
	public class FTPException : Exception
	{
		public FTPException() : base()
		{
		}

		public FTPException(string message) : base(message)
		{
		}

		public FTPException(string message, Exception inner) : base(message, inner)
		{
		}

		protected FTPException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
