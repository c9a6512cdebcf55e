/*
 * Key-value persistence over Plugin.Settings, where plain values go straight into the settings
 * store. Sensitive values are turned into UTF-8 bytes (strings as they are, other types as JSON),
 * encrypted with AES-CBC and PKCS7 padding, and saved as Base64. ReadSensitiveValue undoes those
 * steps in reverse. The AES key is 32 random bytes created on first use and kept in the same store
 * under PrivateKeyMaterialKey.
 */
using System;

using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using Plugin.Settings;

using PCLCrypto;
using Newtonsoft.Json;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage
{
    public class PersistentStorageManager : IPersistentStorageManager
    {
        private const string PrivateKeyMaterialKey = "__private__material";

        public void AddValue<T>(string key, T data)
        {
            CrossSettings.Current.AddOrUpdateValue(key, data);
        }

        public void AddSensitiveValue<T>(string key, T data)
        {
            var plainBinaryData = GetBinaryData(data);

            var privateKey = GetPrivateKey(WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7));

            var encryptedData = WinRTCrypto.CryptographicEngine.Encrypt(privateKey, plainBinaryData);

            var hash = Convert.ToBase64String(encryptedData);

            AddValue(key, hash);
        }

        public T ReadSensitiveValue<T>(string key)
        {
            var hash = CrossSettings.Current.GetValueOrDefault(key, default(string));

            // Missing, empty or whitespace entries return default(T) without loading or creating
            // the key.
            if (string.IsNullOrWhiteSpace(hash))
            {
                return default(T);
            }
            
            var privateKey = GetPrivateKey(WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7));

            var encryptedData = Convert.FromBase64String(hash);

            var decryptedData = WinRTCrypto.CryptographicEngine.Decrypt(privateKey, encryptedData);

            var plainData = GetPlainData(decryptedData);

            // GetBinaryData stored strings without JSON encoding, so they come back as the
            // decrypted text; every other type is JSON-deserialized.
            if (typeof(T) == typeof(string))
            {
                return (T)(object)plainData;
            }

            var result = JsonConvert.DeserializeObject<T>(plainData);

            return result;
        }

        public void RemoveValue(string key)
        {
            CrossSettings.Current.Remove(key);
        }

        public T ReadValue<T>(string key)
        {
            var data = CrossSettings.Current.GetValueOrDefault(key, default(T));
            if (data == null)
            {
                return default(T);
            }

            return data;
        }

        /// <summary>
        /// Reuses the Base64 key material from settings or generates 32 random bytes, and writes it
        /// back on every call, so the first call persists a new key. If that entry is removed, a
        /// new key is made and values saved earlier no longer decrypt to their data.
        /// </summary>
        private static ICryptographicKey GetPrivateKey(ISymmetricKeyAlgorithmProvider provider)
        {
            var privateKeyMaterial = CrossSettings.Current.GetValueOrDefault(PrivateKeyMaterialKey, default(string));
            var privateKeyBinaryMaterial = !string.IsNullOrWhiteSpace(privateKeyMaterial) ? Convert.FromBase64String(privateKeyMaterial) : WinRTCrypto.CryptographicBuffer.GenerateRandom(32);
            CrossSettings.Current.AddOrUpdateValue(PrivateKeyMaterialKey, Convert.ToBase64String(privateKeyBinaryMaterial));

            var privateKey = provider.CreateSymmetricKey(privateKeyBinaryMaterial);
            return privateKey;
        }

        private static byte[] GetBinaryData<T>(T data)
        {
            if (data is string)
            {
                return System.Text.Encoding.UTF8.GetBytes(data as string);
            }

            var plainData = JsonConvert.SerializeObject(data);
            return System.Text.Encoding.UTF8.GetBytes(plainData);
        }

        private static string GetPlainData(byte[] binarydata)
        {
            return binarydata != null ? System.Text.Encoding.UTF8.GetString(binarydata, 0, binarydata.Length) : null;
        }
    }
}
