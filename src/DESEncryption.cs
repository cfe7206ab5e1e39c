/*
 * Encrypts strings with DES under a key derived from a password, returning Base64 text, and
 * decrypts such text back. Encrypt makes a random 8-byte IV, uses it as the PBKDF2 salt, and
 * stores it in front of the ciphertext. TryDecrypt reads those 8 bytes back and derives the key
 * the same way.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;


public class DESEncryption : IEncryption
{
    /// <summary>
    /// Both methods must use the same count, or text encrypted earlier no longer decrypts with the
    /// same password.
    /// </summary>
    private const int Iterations = 1000; // Number of iterations for PBKDF2

    public DESEncryption() { }

    public string Encrypt(string plainText, string password)
    {
        if (plainText == null)
        {
            throw new ArgumentNullException("plainText");
        }
        
        if (string.IsNullOrEmpty(password))
        {
            throw new ArgumentNullException("password");
        }

        using (var provider = new DESCryptoServiceProvider())
        {
            // The fresh IV is also the salt, so one password gives a different key on each call.
            provider.GenerateIV();
            var keyGenerator = new Rfc2898DeriveBytes(password, provider.IV, Iterations);
            var key = keyGenerator.GetBytes(8); // DES key size is 8 bytes

            using (var output = new MemoryStream())
            {
                using (var csEncrypt = new CryptoStream(output, provider.CreateEncryptor(key, provider.IV), CryptoStreamMode.Write))
                {
                    // This goes straight to output and not through the cipher stream, so the IV is
                    // stored unencrypted as the first 8 bytes.
                    output.Write(provider.IV, 0, provider.IV.Length);
                    var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
                    csEncrypt.Write(plainTextBytes, 0, plainTextBytes.Length);
                    // Writes the padded last block before output is read. For example, "hi" gives
                    // 8 IV bytes plus one 8-byte block: 16 bytes, which is 24 Base64 characters.
                    csEncrypt.FlushFinalBlock();
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }
    }

    public bool TryDecrypt(string cipherText, string password, out string plainText)
    {
        if (string.IsNullOrEmpty(cipherText) || string.IsNullOrEmpty(password))
        {
            plainText = string.Empty;
            return false;
        }
        try
        {
            var decodedCipherText = Convert.FromBase64String(cipherText);
            using (var msDecrypt = new MemoryStream(decodedCipherText))
            {
                using (var provider = new DESCryptoServiceProvider())
                {
                    var iv = new byte[8]; // DES IV size is 8 bytes
                    msDecrypt.Read(iv, 0, iv.Length);
                    var keyGenerator = new Rfc2898DeriveBytes(password, iv, Iterations);
                    var key = keyGenerator.GetBytes(8); // DES key size is 8 bytes

                    using (var csDecrypt = new CryptoStream(msDecrypt, provider.CreateDecryptor(key, iv), CryptoStreamMode.Read))
                    {
                        using (var reader = new StreamReader(csDecrypt))
                        {
                            plainText = reader.ReadToEnd();
                            return true;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Bad Base64, short input, or a padding mismatch under a wrong password all end here
            // as false with empty text.
            Console.WriteLine(ex);
            plainText = string.Empty;
            return false;
        }
    }
}
