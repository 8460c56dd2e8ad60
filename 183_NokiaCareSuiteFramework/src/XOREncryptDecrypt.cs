using System.Text;
using Microsoft.Win32;

namespace Nokia.CareSuite.Framework
{
   /// <summary>
    /// XOR Encryption and Decryption of strings using ASCII
    /// </summary>
    ///
    public static class XOREncryptDecrypt
    {
        const int EncryptionKey = 197348625;

        /// <summary>
        /// Decrypt the given string
        /// </summary>
        ///
        public static string Decrypt(string data)
        {
            return Encrypt(data);
        }

        /// <summary>
        /// Encrypt the given string
        /// </summary>
        ///
        public static string Encrypt(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }

            StringBuilder inSb      = new StringBuilder(data);
            StringBuilder outSb     = new StringBuilder(data.Length);
            char          c;

            for (int i = 0; i < data.Length; i++)
            {
                c = inSb[i];
                c = (char)(c ^ EncryptionKey);
                outSb.Append(c);
            }
            return outSb.ToString();
        }
    }
}
