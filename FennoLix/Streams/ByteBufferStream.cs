/*
 * Keeps a stream's bytes in one array that grows on demand, with Length counting the bytes in use,
 * which may be fewer than the array holds. Reads, writes and seeks all move one shared cursor, and
 * Position only accepts values from 0 to Length.
 */
using System;
using System.IO;

namespace FennoLix.Streams
{
	
	public class ByteBufferStream : Stream
	{
		/// <summary>
		/// stream length in byte
		/// </summary>
		private long _Length;

		/// <summary>
		/// Cursor position of the stream
		/// </summary>
		private long _CursorPosition;

		/// <summary>
		/// Stream buffer
		/// </summary>
		private byte[] _Buffer;

		public ByteBufferStream()
			: this(1024)
		{
		}

		public ByteBufferStream(long nStartLength)
		{
			ExtendBuffer(nStartLength);
		}

		/// <summary>
		/// The given array is used directly rather than copied, and its full size becomes the
		/// length.
		/// </summary>
		public ByteBufferStream(byte[] aoStartBuffer)
		{
			_Buffer = aoStartBuffer;
			_Length = aoStartBuffer.Length;
		}

		/// <summary>
		/// The array can be longer than Length; bytes past Length are not part of the stream.
		/// </summary>
		public byte[] Buffer
		{
			get { return _Buffer; }
			set { _Buffer = value; }
		}

		public override bool CanRead
		{
			get { return true; }
		}

		public override bool CanSeek
		{
			get { return true; }
		}

		public override bool CanWrite
		{
			get { return true; }
		}

		public override void Flush()
		{
		}

		public override long Length
		{
			get { return _Length; }
		}

		public override long Position
		{
			get
			{
				return _CursorPosition;
			}
			set
			{
				if (value < 0 || value > _Length)
					throw new ArgumentException("Invalid Position");

				_CursorPosition = value;
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			int nRead = 0;

			// Stops at Length: with length 10 and cursor 8, asking for 5 bytes returns 2.
			for (int nI = 0; nI < count; nI++)
			{
				if (_CursorPosition == _Length)
					break;

				buffer[nI + offset] = _Buffer[_CursorPosition];
				_CursorPosition++;
				nRead++;
			}

			return nRead;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			switch (origin)
			{
				case SeekOrigin.Begin:
					Position = offset;
					break;
				case SeekOrigin.Current:
					Position += offset;
					break;
				case SeekOrigin.End:
					Position = _Length + offset;
					break;
			}

			return Position;
		}

		public override void SetLength(long value)
		{
			ExtendBuffer(value);
			_Length = value;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			// Writing past the end grows the array to exactly the new end; with cursor 8 and 4
			// bytes the array needs 12 entries.
			ExtendBuffer(_CursorPosition + count);

			for (int nI = 0; nI < count; nI++)
			{
				_Buffer[_CursorPosition] = buffer[nI + offset];
				_CursorPosition++;
			}

			_Length = Math.Max(_CursorPosition, _Length);
		}

		private void ExtendBuffer(long value)
		{
			// The array only grows, and only the first _Length bytes are copied into the new one.
			if (_Buffer == null || value > _Buffer.Length)
			{
				byte[] aoNewBuffer = new byte[value];

				if (_Buffer != null)
				{
					for (int nI = 0; nI < _Length; nI++)
						aoNewBuffer[nI] = _Buffer[nI];
				}

				_Buffer = aoNewBuffer;
			}
		}
	}
}
