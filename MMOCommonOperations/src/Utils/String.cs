/*
 * Hashes text with MD5 and returns the digest as a hex string.
 */
using System.Security.Cryptography;
using System.Text;

namespace MMO.Common.Utils
{
    public static class String
    {
        /// <summary>
        /// The lowercase hex MD5 digest of the text's UTF-8 bytes.
        /// </summary>
        public static string Hash(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Encoding.UTF8.GetBytes throws ArgumentNullException when text is null.
                byte[] digest = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder builder = new StringBuilder();
                foreach (byte b in digest)
                {
                    // The "x2" format writes each byte as two lowercase hex digits, so 0x0A
                    // becomes "0a" and the 16-byte digest becomes 32 characters.
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
