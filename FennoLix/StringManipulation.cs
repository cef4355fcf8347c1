using System.Security.Cryptography;
using System.Text;

namespace FennoLix
{
	/// <summary>
	/// String helpers shared by the FennoLix programs.
	/// </summary>
	public static class StringManipulation
	{
		/// <summary>
		/// SHA-1 hash of the UTF-8 bytes of a string, as 40 lower-case hex digits.
		/// </summary>
		public static string Sha1(string strText)
		{
			using (SHA1 oSha1 = SHA1.Create())
			{
				byte[] aoHash = oSha1.ComputeHash(Encoding.UTF8.GetBytes(strText));
				StringBuilder oBuilder = new StringBuilder();

				foreach (byte nByte in aoHash)
					oBuilder.Append(nByte.ToString("x2"));

				return oBuilder.ToString();
			}
		}
	}
}
