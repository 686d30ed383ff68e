using System.Security.Cryptography;
using System.Text;

namespace Renrebex.WinUtils.Utils
{
    public static class CryptoUtils
    {
        /// <summary>
        /// SHA-1 of the UTF-8 bytes of the text, as 40 lowercase hex digits.
        /// </summary>
        public static string Sha1(string text)
        {
            using (var sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                var hex = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    hex.Append(b.ToString("x2"));
                return hex.ToString();
            }
        }
    }
}
