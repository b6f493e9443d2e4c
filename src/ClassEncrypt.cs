/*
 * Encrypts a string with AES under a key derived from a password and a fresh random salt, and
 * reverses it. Both directions build the cipher through CreateAes. The salt is stored at the front
 * of the output, which is what lets DecryptString derive the same key again.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RssNews
{
    /// <summary>
    /// 文字列の暗号化・復号（設定ファイルのパスワード用、AES）
    /// </summary>
    public static class ClassEncrypt
    {
        private const int saltSize = 16;
        private const int iterations = 10000;

        /// <summary>
        /// 文字列を暗号化し、Base64文字列で返す
        /// </summary>
        /// <param name="text">暗号化する文字列</param>
        /// <param name="password">鍵を導出するパスワード</param>
        public static string EncryptString(string text, string password)
        {
            // A new random salt on every call means encrypting the same text twice gives different
            // output.
            byte[] salt = new byte[saltSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            using (Aes aes = CreateAes(password, salt))
            {
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                MemoryStream ms = new MemoryStream();
                ms.Write(salt, 0, salt.Length);
                // The output is laid out as salt (16 bytes), then IV (16 bytes, one AES block),
                // then ciphertext. For example, 3 bytes of text pad to one 16-byte block, giving
                // 48 bytes, or 64 Base64 characters.
                ms.Write(aes.IV, 0, aes.IV.Length);
                ms.Write(cipher, 0, cipher.Length);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// EncryptStringで暗号化したBase64文字列を復号する
        /// </summary>
        /// <param name="text">暗号化された文字列</param>
        /// <param name="password">鍵を導出するパスワード</param>
        public static string DecryptString(string text, string password)
        {
            byte[] data = Convert.FromBase64String(text);
            byte[] salt = new byte[saltSize];
            Array.Copy(data, salt, saltSize);
            using (Aes aes = CreateAes(password, salt))
            {
                // The IV length comes from the block size: 128 bits gives 16 bytes, matching what
                // EncryptString wrote after the salt.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, saltSize, iv, 0, iv.Length);
                aes.IV = iv;
                int offset = saltSize + iv.Length;
                // A wrong password gives a wrong key, which normally fails the padding check here
                // with a CryptographicException.
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, offset, data.Length - offset);
                return Encoding.UTF8.GetString(plain);
            }
        }

        /// <summary>
        /// パスワードとソルトから鍵を導出したAESを作成する
        /// </summary>
        private static Aes CreateAes(string password, byte[] salt)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, salt, iterations))
            {
                // A default Aes has a 256-bit key, so 32 bytes are drawn; the same password and
                // salt always give the same key.
                aes.Key = deriveBytes.GetBytes(aes.KeySize / 8);
            }
            return aes;
        }
    }
}
