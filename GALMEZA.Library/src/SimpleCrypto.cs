/*
 * Encrypts and decrypts strings with DES under a key derived from any text, and hashes strings
 * with SHA-1 into Base64 or hexadecimal. Strings become UTF-16 bytes before encryption or hashing,
 * and ciphertext travels as Base64. String2Des and Des2String round-trip only with the same key
 * text, and ValidKey derives the 8-byte DES key from the String2SHA1 output.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GALMEZA.Library
{
    public class SimpleCrypto
    {
        private SimpleCrypto()
        {
        }

        public static string String2Des(string inputKey, string publicString)
        {
            byte[] publicBytes = Encoding.Unicode.GetBytes(publicString);
            byte[] privateKey = ValidKey(inputKey, 8);

            var msEncrypt = new MemoryStream();
            DES desProvider = new DESCryptoServiceProvider();
            // The same derived 8 bytes serve as both key and IV, so equal plaintext under equal
            // key text always yields equal ciphertext.
            ICryptoTransform encryptor = desProvider.CreateEncryptor(privateKey, privateKey);
            var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);
            csEncrypt.Write(publicBytes, 0, publicBytes.Length);
            // FlushFinalBlock writes the padded last block; without it ToArray would miss the tail
            // of the ciphertext.
            csEncrypt.FlushFinalBlock();
            byte[] bytes = msEncrypt.ToArray();
            return Convert.ToBase64String(bytes);
        }

        public static string Des2String(string inputKey, string cryptedString)
        {
            try
            {
                byte[] bytes = Convert.FromBase64String(cryptedString);
                byte[] privateKey = ValidKey(inputKey, 8);
                var msDecrypt = new MemoryStream(bytes, 0, bytes.Length);

                DES desProvider = new DESCryptoServiceProvider();
                ICryptoTransform decryptor = desProvider.CreateDecryptor(privateKey, privateKey);
                var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);
                var srDecrypt = new StreamReader(csDecrypt, Encoding.Unicode);
                // Decryption runs lazily as ReadToEnd pulls data, so a wrong key or bad padding
                // throws here, inside the try.
                return srDecrypt.ReadToEnd();
            }
            catch
            {
                // Any failure, including invalid Base64, yields an empty string, which cannot be
                // told apart from a decrypted empty string.
                return string.Empty;
            }
        }

        public static string String2SHA1(string publicString)
        {
            byte[] publicBytes = Encoding.Unicode.GetBytes(publicString);
            byte[] bytes = new SHA1CryptoServiceProvider().ComputeHash(publicBytes);
            return Convert.ToBase64String(bytes);
        }

        public static string String2SHA1HEX(string publicString)
        {
            byte[] publicBytes = Encoding.Unicode.GetBytes(publicString);
            byte[] bytes;
            string Hash = string.Empty;

            bytes = new SHA1CryptoServiceProvider().ComputeHash(publicBytes);

            // SHA-1 gives 20 bytes, so the result is 40 uppercase hex characters.
            for (int i = 0; i < bytes.Length; i++)
            {
                Hash += string.Format("{0:X2}", bytes[i]);
            }

            return Hash;
        }

        private static byte[] ValidKey(string inputKey, int validLength)
        {
            // The hash is taken as Base64 text of 28 ASCII characters, so its UTF-8 bytes are
            // those characters. The key is the first validLength of them, and a validLength above
            // 28 would index past the end.
            byte[] hashBytes = Encoding.UTF8.GetBytes(String2SHA1(inputKey));
            var key = new byte[validLength];
            for (var c = 0; c < validLength; c++)
                key[c] = hashBytes[c];
            return key;
        }
    }
}
