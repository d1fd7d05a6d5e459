/*
 * Encrypts and decrypts whole files with DES, deriving both key and IV from a text password
 * through ResizeBytesArray. EncryptFile writes the result as the name plus ".enc". DecryptFile
 * reverses it and needs the same password, because both methods derive the key material the same
 * way.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace WebBrowser
{
    public class Encrypt
    {
        public static void EncryptFile(string fileName, string key)
        {
            //读入文件
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            // The whole file is read into memory before encrypting, and the output goes beside it,
            // replacing any existing .enc file.
            byte[] bs = new byte[fs.Length];
            fs.Read(bs, 0, bs.Length);
            fs.Close();

            //加密文件
            DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
            byte[] keys = Encoding.UTF8.GetBytes(key);
            // Key and IV are both cut or folded from the same password bytes to the provider's
            // sizes; changing this derivation makes existing .enc files undecryptable.
            cryptic.Key = ResizeBytesArray(keys, cryptic.Key.Length);
            cryptic.IV = ResizeBytesArray(keys, cryptic.IV.Length);

            string dst = fileName + ".enc";
            FileStream destStream = new FileStream(dst, FileMode.Create, FileAccess.Write);
            ICryptoTransform encrypt = cryptic.CreateEncryptor();
            CryptoStream cs = new CryptoStream(destStream, encrypt, CryptoStreamMode.Write);
            cs.Write(bs, 0, bs.Length);
            // Closing the CryptoStream writes the final padded block, so it must come before
            // closing the file under it.
            cs.Close();
            destStream.Close();
        }

        public static void DecryptFile(string fileName, string key)
        {
            DESCryptoServiceProvider cryptic = new DESCryptoServiceProvider();
            byte[] keys = Encoding.UTF8.GetBytes(key);
            cryptic.Key = ResizeBytesArray(keys, cryptic.Key.Length);
            cryptic.IV = ResizeBytesArray(keys, cryptic.IV.Length);
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            ICryptoTransform decrypt = cryptic.CreateDecryptor();
            CryptoStream cs = new CryptoStream(fs, decrypt, CryptoStreamMode.Read);
            string fn;
            // The .enc suffix is matched case-insensitively and removed; any other name gets .dec
            // appended so the input is not overwritten.
            if (fileName.ToLower().EndsWith(".enc"))
            {
                fn = fileName.Substring(0, fileName.Length - 4);
            }
            else
            {
                fn = fileName + ".dec";
            }
            // The bytes are copied as they are, so any file comes back as it was encrypted.
            FileStream destStream = new FileStream(fn, FileMode.Create, FileAccess.Write);
            // If decryption throws, both files are still closed, and the output keeps whatever was
            // written before the error.
            try
            {
                cs.CopyTo(destStream);
                cs.Close();
            }
            finally
            {
                destStream.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Shorter input is zero-padded to newSize, and longer input is XOR-folded back onto the
        /// start. Example: with newSize 8, a 10-byte input fills positions 0–7, then XORs bytes 8
        /// and 9 into positions 0 and 1.
        /// </summary>
        private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            byte[] newBytes = new byte[newSize];
            if (bytes.Length <= newSize)
            {
                for (int i = 0; i < bytes.Length; i++)
                    newBytes[i] = bytes[i];
            }
            else
            {
                int j = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[j++] ^= bytes[i];
                    if (j >= newBytes.Length) j = 0;
                }
            }
            return newBytes;
        }
    }
}
