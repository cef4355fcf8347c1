/*
 * Writes the layout that PackageReader reads: version 0x100 and block count first, then for each
 * block the code length and UTF-8 code, the content length and content, and the signature from
 * Block.CalculateSignature.
 */
using System;
using System.IO;
using System.Text;

namespace FennoLix.Packager
{
	public class PackageWriter : IDisposable
	{
		public const int Version = 0x100;
		private Stream _Stream;
		private int _BlockCount;
		private int _BlocksWritten;

		/// <summary>
		/// The block count is fixed in the header at once, so callers should write exactly nBlocks
		/// blocks for a reader to accept the file.
		/// </summary>
		public PackageWriter(int nBlocks, string strPath)
		{
			_Stream = new FileStream(strPath, FileMode.Create, FileAccess.Write, FileShare.None);
			_BlockCount = nBlocks;
			_BlocksWritten = 0;

			WriteHeader();
		}

		public PackageWriter(int nBlocks, Stream oStream)
		{
			_Stream = oStream;
			_BlockCount = nBlocks;
			_BlocksWritten = 0;

			WriteHeader();
		}

		private void WriteHeader()
		{
			byte[] aoBuffer = BitConverter.GetBytes(Version);
			_Stream.Write(aoBuffer, 0, aoBuffer.Length);
			aoBuffer = BitConverter.GetBytes(_BlockCount);
			_Stream.Write(aoBuffer, 0, aoBuffer.Length);
		}

		public void WriteBlock(string strCode, byte[] aoContent)
		{
			if (_BlocksWritten >= _BlockCount)
				throw new InvalidOperationException(LocalizationMM.PackageWriter_TooMuchBlocks);

			// Lengths are written as 4-byte integers, so content whose length does not fit in int
			// is refused.
			if (aoContent.LongLength != aoContent.Length)
				throw new InvalidOperationException(LocalizationMM.PackageWriter_BlockTooBig);

			byte[] aoCode = Encoding.UTF8.GetBytes(strCode);
			byte[] aoLength = BitConverter.GetBytes(aoCode.Length);

			_Stream.Write(aoLength, 0, aoLength.Length);
			_Stream.Write(aoCode, 0, aoCode.Length);

			aoLength = BitConverter.GetBytes(aoContent.Length);

			_Stream.Write(aoLength, 0, aoLength.Length);
			_Stream.Write(aoContent, 0, aoContent.Length);

			byte[] aoSignature = Block.CalculateSignature(aoContent);
			_Stream.Write(aoSignature, 0, aoSignature.Length);

			_BlocksWritten++;
		}

		public void Dispose()
		{
			// Also closes a stream that the caller passed in.
			if(_Stream != null)
				_Stream.Dispose();
		}
	}
}
