using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Signs internetRegisterClass's request to the register server.
/// </summary>
public class Md5
{
	/// <summary>
	/// Lower-case hex MD5 of the string's UTF-8 bytes.
	/// </summary>
	public static string Md5Sum(string _strToEncrypt)
	{
		byte[] hashBytes = MD5.HashData(Encoding.UTF8.GetBytes(_strToEncrypt));
		return Convert.ToHexString(hashBytes).ToLowerInvariant();
	}
}
