using System.Security.Cryptography;

namespace FennoLix.Packager
{
	/// <summary>
	/// One block of a package: a code naming it, its content and the 20-byte signature that
	/// follows the content in the package.
	/// </summary>
	public class Block
	{
		private string _Code;
		private int _Length;
		private byte[] _Content;
		private byte[] _Signature;

		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}

		public int Length
		{
			get { return _Length; }
			set { _Length = value; }
		}

		public byte[] Content
		{
			get { return _Content; }
			set { _Content = value; }
		}

		public byte[] Signature
		{
			get { return _Signature; }
			set { _Signature = value; }
		}

		/// <summary>
		/// Gets whether the signature read with the block fits its content.
		/// </summary>
		public bool IsSignatureCorrect()
		{
			byte[] aoExpected = CalculateSignature(_Content);

			if (_Signature == null || _Signature.Length != aoExpected.Length)
				return false;

			for (int nI = 0; nI < aoExpected.Length; nI++)
			{
				if (_Signature[nI] != aoExpected[nI])
					return false;
			}

			return true;
		}

		/// <summary>
		/// The signature of a block's content: its SHA-1 hash (20 bytes).
		/// </summary>
		public static byte[] CalculateSignature(byte[] aoContent)
		{
			using (SHA1 oSha1 = SHA1.Create())
			{
				return oSha1.ComputeHash(aoContent);
			}
		}
	}
}
