/*
 * Encrypts strings with Rijndael in ECB mode with zero padding and returns Base64, and Decrypt
 * reverses this. Both methods derive the key the same way, so a value decrypts only with the
 * identical key string under the same system default encoding.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace WinMRDCToolLibrary.Common
{
    public class DesHelper
    {
        public static string Encrypt(string plain_text, string key)
        {
            // The key string's bytes in the system default encoding become the key, so they must
            // come to 16, 24 or 32 bytes or setting Key throws.
            byte[] keyArray = Encoding.Default.GetBytes(key);
            SymmetricAlgorithm aes = Rijndael.Create();
            aes.Key = keyArray;
            aes.Mode = System.Security.Cryptography.CipherMode.ECB;
            aes.Padding = System.Security.Cryptography.PaddingMode.Zeros;
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write);
            // The plaintext is encoded as UTF-16, so "abc" becomes 6 bytes, which are zero-padded
            // to one 16-byte block before Base64.
            byte[] inputByteArray = Encoding.Unicode.GetBytes(plain_text);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            cs.Close();
            return Convert.ToBase64String(ms.ToArray());
        }

        public static Response Decrypt(string cipher_text, string key)
        {
            try
            {
                byte[] keyArray = Encoding.Default.GetBytes(key);
                SymmetricAlgorithm aes = Rijndael.Create();
                aes.Key = keyArray;
                aes.Mode = System.Security.Cryptography.CipherMode.ECB;
                aes.Padding = System.Security.Cryptography.PaddingMode.Zeros;

                ICryptoTransform cTransform = aes.CreateDecryptor();
                byte[] inputByteArray = Convert.FromBase64String(cipher_text);
                MemoryStream ms = new MemoryStream(inputByteArray);
                CryptoStream cs = new CryptoStream(ms, cTransform, CryptoStreamMode.Read);
                StreamReader ss = new StreamReader(cs, Encoding.Unicode);
                // Zero padding leaves NULs after the text: the 16-byte block for "abc" reads back
                // as "abc" plus five NUL characters. TrimEnd removes them, together with any NULs
                // that ended the original text.
                string plain_text = ss.ReadToEnd().TrimEnd('\0');
                // The plaintext goes into msg because the string overload of Response is chosen,
                // so callers must check ok to tell it from the error text.
                return new Response(true, plain_text);
            }
            catch
            {
                return new Response(false, "The cipher text is not right.");
            }
        }
    }
}
