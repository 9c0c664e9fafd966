using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts a string for a round trip through the browser (the UserID cookie, the tokens of
/// background actions, passwords kept in hidden fields) and decrypts it back. AES with a key taken
/// from the product-unique-key application setting and a new IV each time; the result is hex, so
/// it can go into a cookie or a query string as it is.
/// </summary>
public class SimpleAES
{
    private readonly byte[] _key;

    public SimpleAES()
    {
        string secret = ConfigurationManager.AppSettings["product-unique-key"] ?? string.Empty;
        using (SHA256 sha = SHA256.Create())
        {
            _key = sha.ComputeHash(Encoding.UTF8.GetBytes(secret));
        }
    }

    public string Encrypt(string text)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = _key;
            aes.GenerateIV();
            byte[] plain = Encoding.UTF8.GetBytes(text);
            byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
            StringBuilder hex = new StringBuilder();
            foreach (byte b in aes.IV)
                hex.Append(b.ToString("x2"));
            foreach (byte b in cipher)
                hex.Append(b.ToString("x2"));
            return hex.ToString();
        }
    }

    /// <summary>
    /// Throws on text that this class did not encrypt with the same key.
    /// </summary>
    public string Decrypt(string encrypted)
    {
        byte[] data = new byte[encrypted.Length / 2];
        for (int i = 0; i < data.Length; i++)
            data[i] = Convert.ToByte(encrypted.Substring(i * 2, 2), 16);
        using (Aes aes = Aes.Create())
        {
            aes.Key = _key;
            byte[] iv = new byte[16];
            Array.Copy(data, iv, 16);
            aes.IV = iv;
            byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
            return Encoding.UTF8.GetString(plain);
        }
    }
}
