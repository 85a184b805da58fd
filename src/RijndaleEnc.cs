using System.Security.Cryptography;
using System.Text;

// AES (Rijndael with a 128-bit block) over UTF-8 text. The key and IV both come from the
// passphrase the caller hands in, so the same passphrase decrypts what it encrypted.
public class RijndaleEnc {

    public byte[] Encrypt(string plainText, string key) {
        using (Aes aes = CreateAes(key))
        using (ICryptoTransform encryptor = aes.CreateEncryptor()) {
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            return encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
        }
    }

    public string Decrypt(byte[] cipherBytes, string key) {
        using (Aes aes = CreateAes(key))
        using (ICryptoTransform decryptor = aes.CreateDecryptor()) {
            byte[] plainBytes = decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
            return Encoding.UTF8.GetString(plainBytes);
        }
    }

    // Key: SHA-256 of the passphrase (AES-256). IV: MD5 of the passphrase.
    Aes CreateAes(string key) {
        byte[] keyBytes = Encoding.UTF8.GetBytes(key);
        Aes aes = Aes.Create();
        aes.Mode = CipherMode.CBC;
        aes.Padding = PaddingMode.PKCS7;
        using (SHA256 sha256 = SHA256.Create()) {
            aes.Key = sha256.ComputeHash(keyBytes);
        }
        using (MD5 md5 = MD5.Create()) {
            aes.IV = md5.ComputeHash(keyBytes);
        }
        return aes;
    }
}
