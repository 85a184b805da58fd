using System;
using System.Security.Cryptography;
using System.Text;

// Decrypts the customer-support messages kept under the CUSTOMER_SUPPORT cloud key: Base64 of
// AES-256-CBC (PKCS7), key SHA-256 of the passphrase below, IV all zero.
public class AESEncryption {

    public static bool isModPlayer;

    static readonly string passPhrase = "YOUR_CUSTOMER_SUPPORT_KEY";

    // A message that is not valid Base64 or does not decrypt with the key reads as empty.
    public static string DecryptString(string cipherText) {
        try {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create()) {
                using (SHA256 sha256 = SHA256.Create()) {
                    aes.Key = sha256.ComputeHash(Encoding.UTF8.GetBytes(passPhrase));
                }
                aes.IV = new byte[16];
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decryptor = aes.CreateDecryptor()) {
                    byte[] plainBytes = decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
                    return Encoding.UTF8.GetString(plainBytes);
                }
            }
        }
        catch (Exception e) {
            UnityEngine.Debug.Log("Customer support data not readable: " + e.Message);
            return string.Empty;
        }
    }
}
