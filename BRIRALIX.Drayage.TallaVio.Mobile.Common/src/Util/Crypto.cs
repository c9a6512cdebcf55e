/*
 * Encrypts and decrypts short strings with an RSA key pair kept in the app's settings as Base64.
 * Init must run first: it loads the stored pair, or creates and stores a new one, into the static
 * key that Encrypt and Decrypt use. Until Init has run, both return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PCLCrypto;
using Plugin.Settings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Util
{
    public static class Crypto
    {
        private const int KeySize = 2048;
        private static ICryptographicKey key;
        private const string PrivateKeyMaterialKey = "__private__key";

        public static void Init() { CreateSalt(); }

        private static void CreateSalt()
        {
            key = GetPrivateKey2(WinRTCrypto.AsymmetricKeyAlgorithmProvider.OpenAlgorithm(AsymmetricAlgorithm.RsaPkcs1));
        }

        private static ICryptographicKey GetPrivateKey2(IAsymmetricKeyAlgorithmProvider provider)
        {
            var privKey = CrossSettings.Current.GetValueOrDefault(PrivateKeyMaterialKey, (string)null);
            byte[] privKeyData;
            ICryptographicKey key = null;

            if (!string.IsNullOrWhiteSpace(privKey))
            {
                // A stored value that is not valid Base64 throws here, and nothing in this class
                // catches it, so Init fails.
                privKeyData = Convert.FromBase64String(privKey);
                key = provider.ImportKeyPair(privKeyData, CryptographicPrivateKeyBlobType.Pkcs1RsaPrivateKey);
            }
            else
            {
                key = provider.CreateKeyPair(KeySize);
                privKeyData = key.Export(CryptographicPrivateKeyBlobType.Pkcs1RsaPrivateKey);
            }
            // Runs on both paths, so an imported key is written back unchanged.
            CrossSettings.Current.AddOrUpdateValue(PrivateKeyMaterialKey, Convert.ToBase64String(privKeyData));
            return key;
        }

        /// <summary>
        /// PKCS#1 v1.5 padding with a 2048-bit key fits at most 245 bytes of UTF-8 input; any
        /// failure returns an empty string, the same result as empty input.
        /// </summary>
        public static string Encrypt(string plainString)
        {
            if (string.IsNullOrEmpty(plainString) || key == null) {
                return string.Empty;
            }
            try {
                byte[] plainBytes = Encoding.UTF8.GetBytes(plainString);
                return Convert.ToBase64String(WinRTCrypto.CryptographicEngine.Encrypt(key, plainBytes));
            }
            catch (Exception) {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Only text encrypted with the same key pair decrypts; if the stored key is lost, Init
        /// makes a new pair, and older ciphertexts then yield an empty string.
        /// </summary>
        public static string Decrypt(string encryptedString)
        {
            if (string.IsNullOrEmpty(encryptedString) || key == null){
                return string.Empty;
            }
            try {
                var encryptedBytes = Convert.FromBase64String(encryptedString);
                var data = WinRTCrypto.CryptographicEngine.Decrypt(key, encryptedBytes);

                return Encoding.UTF8.GetString(data, 0, data.Length);
            }
            catch (Exception) {
                return string.Empty;
            }
        }

    }
}
