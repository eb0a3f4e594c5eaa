using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// 암호/복호.
/// </summary>
internal static class Crypto 
{
	private static byte[] Key;
	private static byte[] IV;
	
	static string key	= "REPLACE_WITH_32_CHAR_SECRET_KEY!";
	static string iv	= "REPLACE_16CH_IV!";

	/// <summary>
	/// Must run before EncryptData or DecryptData, which throw ArgumentNullException while Key or
	/// IV is null. ASCII gives one byte per character, so key must stay 32 characters and iv 16, to
	/// fit the 256-bit key and 128-bit block.
	/// </summary>
	public static void InitKey()
	{
		System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
		Key = encoding.GetBytes(key);
		IV = encoding.GetBytes(iv);
	}
	
	public static string EncryptData(string plainText)
	{
		string encrypted = null;

		// Check arguments. 
		if (plainText == null || plainText.Length <= 0)
		{
			throw new ArgumentNullException("plainText");
		}

		if (Key == null || Key.Length <= 0)
		{
			throw new ArgumentNullException("Key");
		}

		if (IV == null || IV.Length <= 0)
		{
			throw new ArgumentNullException("IV");
		}

		// Create an Rijndael object 
		// with the specified key and IV. 
		using (Rijndael rijAlg = Rijndael.Create())
		{
			// These settings must match DecryptData exactly, or decryption fails or returns
			// different text.
			rijAlg.BlockSize = 128;
			rijAlg.KeySize = 256;
			rijAlg.Padding = PaddingMode.PKCS7;
			rijAlg.Mode = CipherMode.CBC;
			
			rijAlg.Key = Key;
			rijAlg.IV = IV;
			
			// Create an encryptor to perform the stream transform.
			ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

			// Create the streams used for encryption.
			using (MemoryStream msEncrypt = new MemoryStream())
			{
				using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
				{
					// Disposing the writer flushes and closes csEncrypt, which writes the final
					// padded block, so ToArray must come after this block. For example, 5 bytes of
					// text pad to 16 bytes, which is 24 Base64 characters.
					using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
					{
						//Write all data to the stream.
						swEncrypt.Write(plainText);
					}

					// Return the encrypted bytes from the memory stream.
					byte[] byInfo = msEncrypt.ToArray();
					encrypted = Convert.ToBase64String(byInfo);
				}
			}
		}

		// Return the encrypted bytes from the memory stream.
		return encrypted;
	}

	public static string DecryptData(string cipherText)
	{
		// Check arguments.
		if (cipherText == null || cipherText.Length <= 0)
		{
			throw new ArgumentNullException("cipherText");
		}
		
		if (Key == null || Key.Length <= 0)
		{
			throw new ArgumentNullException("Key");
		}
		
		if (IV == null || IV.Length <= 0)
		{
			throw new ArgumentNullException("IV");
		}
		
		// Declare the string used to hold
		// the decrypted text.
		string decryptedText = null;

		byte[] cipherData;
		// Text that is not valid Base64 comes back unchanged instead of throwing. Valid Base64
		// that fails to decrypt still throws.
		try
		{
			// 특수문자 때문에 Base64 decode 에서 오류 발생 시 원본 반환
			cipherData = Convert.FromBase64String(cipherText);
		}
		catch (ArgumentNullException)
		{
			return cipherText;
		}
		catch (FormatException)
		{
			return cipherText;
		}
		
		// Create an Rijndael object 
		// with the specified key and IV.
		Rijndael rijAlg = Rijndael.Create();
		
		try
		{
			rijAlg.BlockSize = 128;
			rijAlg.KeySize = 256;
			rijAlg.Padding = PaddingMode.PKCS7;
			rijAlg.Mode = CipherMode.CBC;
			
			rijAlg.Key = Key;
			rijAlg.IV = IV;
			
			// Create a decryptor to perform the stream transform.
			ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);
			
			using (MemoryStream msDecrypt = new MemoryStream(cipherData))
			{
				using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
				{
					// Read the decrypted bytes from the decrypting stream 
					// and place them in a string.
					using (StreamReader srDecrypt = new StreamReader(csDecrypt))
					{
						// StreamReader detects UTF-8 by default, which matches the writer's
						// default encoding.
						decryptedText = srDecrypt.ReadToEnd();
					}
				}
			}
		}
		finally
		{
			// Clear the Rijndael object.
			if (rijAlg != null)
				rijAlg.Dispose();
		}
		
		// Return the decrypted bytes from the decrypting stream.
		return decryptedText;
	}
}
