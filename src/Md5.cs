using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The hash that the score server checks: MD5 of the UTF-8 bytes, as 32 lowercase hex digits.
/// </summary>
public static class Md5
{
	public static string Md5Sum(string strToEncrypt)
	{
		byte[] hashBytes = MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
		StringBuilder hashString = new StringBuilder();
		foreach (byte b in hashBytes)
			hashString.Append(b.ToString("x2"));
		return hashString.ToString();
	}
}
