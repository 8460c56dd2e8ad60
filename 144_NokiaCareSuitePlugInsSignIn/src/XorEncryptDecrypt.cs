/*
 * Scrambles the remembered user name and password before SignInModel writes them to the sign-in
 * cookie file, and restores them when the cookie is read: each character is combined by XOR with
 * a fixed key, and the result is kept as Base64 text.
 */
namespace Nokia.CareSuite.PlugIns.SignIn
{
    using System;
    using System.Text;

    /// <summary>
    /// XOR scrambling of the sign-in cookie content.
    /// </summary>
    internal static class XorEncryptDecrypt
    {
        private const string Key = "Nokia.CareSuite.PlugIns.SignIn";

        /// <summary>
        /// Scrambles the text.
        /// </summary>
        /// <param name="text">The plain text.</param>
        /// <returns>The scrambled text, as Base64.</returns>
        public static string Encrypt(string text)
        {
            return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// Restores text scrambled by <see cref="Encrypt"/>.
        /// </summary>
        /// <param name="text">The scrambled text, as Base64.</param>
        /// <returns>The plain text.</returns>
        public static string Decrypt(string text)
        {
            return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(text)));
        }

        private static byte[] Xor(byte[] data)
        {
            byte[] key = Encoding.UTF8.GetBytes(Key);
            var result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                result[i] = (byte)(data[i] ^ key[i % key.Length]);
            }

            return result;
        }
    }
}
