/*
 * Reads a package: an 8-byte header, then a fixed number of blocks, each with a UTF-8 code, a byte
 * content and a 20-byte signature that must match. The header holds the format version, which must
 * be 0x100, and the block count; all numbers are 4-byte integers in the machine's byte order, as
 * BitConverter reads them. ReadBlock checks each length and the signature and counts the blocks,
 * so HasNextBlock tells the caller when to stop.
 */
using System;
using System.IO;
using System.Text;

namespace FennoLix.Packager
{
	public class PackageReader : IDisposable
	{
		public const int Version = 0x100;
		private Stream _Stream;
		private int _BlockCount;
		private int _BlocksRead;

		public int BlockCount
		{
			get { return _BlockCount; }
			set { _BlockCount = value; }
		}

		public PackageReader(string strPath)
		{
			_Stream = new FileStream(strPath, FileMode.Open, FileAccess.Read);
			_BlocksRead = 0;

			try
			{
				ReadHeader();
			}
			catch
			{
				// No reader reaches the caller, so the file is closed here.
				_Stream.Dispose();
				throw;
			}
		}

		/// <summary>
		/// The header is read from the stream's current position; if that fails the stream stays
		/// open, but Dispose later closes it, so the reader owns it.
		/// </summary>
		public PackageReader(Stream oStream)
		{
			_Stream = oStream;
			_BlocksRead = 0;

			ReadHeader();
		}

		public void ReadHeader()
		{
			byte[] aoNumber = new byte[4];

			ReadFully(aoNumber, 4);

			int nVersion = BitConverter.ToInt32(aoNumber, 0);

			if (nVersion != Version)
				throw new InvalidOperationException(LocalizationMM.PackageWriter_InvalidVersion);

			ReadFully(aoNumber, 4);

			_BlockCount = BitConverter.ToInt32(aoNumber, 0);

			if (_BlockCount < 0)
				throw new InvalidDataException(LocalizationMM.PackageReader_InvalidFile);
		}

		/// <summary>
		/// Reads a block from the package.
		/// </summary>
		public Block ReadBlock()
		{
			if (_BlocksRead >= _BlockCount)
				throw new InvalidOperationException();

			Block oBlock = new Block();
			byte[] aoNumber = new byte[4];

			ReadFully(aoNumber, 4);

			int nCount = BitConverter.ToInt32(aoNumber, 0);

			// A negative code length or one above 1000 bytes is taken as a damaged file.
			if (nCount < 0 || nCount > 1000)
				throw new InvalidDataException(LocalizationMM.PackageReader_InvalidFile);

			byte[] aoCode = new byte[nCount];
			ReadFully(aoCode, nCount);

			oBlock.Code = Encoding.UTF8.GetString(aoCode);

			ReadFully(aoNumber, 4);

			int nLength = BitConverter.ToInt32(aoNumber, 0);

			// When the stream can seek, a content length larger than the bytes left is rejected
			// before the array is allocated.
			if (nLength < 0 || (_Stream.CanSeek && nLength > _Stream.Length - _Stream.Position))
				throw new InvalidDataException(LocalizationMM.PackageReader_InvalidFile);

			oBlock.Length = nLength;
			oBlock.Content = new byte[nLength];
			ReadFully(oBlock.Content, oBlock.Length);

			oBlock.Signature = new byte[20];
			ReadFully(oBlock.Signature, 20);

			if (!oBlock.IsSignatureCorrect())
				throw new InvalidDataException(LocalizationMM.PackageWriter_InvalidSignature);

			// The counter moves only after a block has passed every check, so a failed block still
			// counts as unread.
			_BlocksRead++;

			return oBlock;
		}

		/// <summary>
		/// Reads exactly nCount bytes; a stream may return fewer bytes per Read than asked for.
		/// </summary>
		private void ReadFully(byte[] aoBuffer, int nCount)
		{
			int nRead = 0;

			while (nRead < nCount)
			{
				int nCurrent = _Stream.Read(aoBuffer, nRead, nCount - nRead);

				// Read returning 0 means the stream ended early, which for a package means a
				// truncated file.
				if (nCurrent == 0)
					throw new InvalidDataException(LocalizationMM.PackageReader_InvalidFile);

				nRead += nCurrent;
			}
		}

		public bool HasNextBlock
		{
			get { return _BlockCount > _BlocksRead; }
		}

		public void Dispose()
		{
			if (_Stream != null)
				_Stream.Dispose();
		}
	}
}
