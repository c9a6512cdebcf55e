// Stand-in for the PCLCrypto package: WinRTCrypto's providers, engine and random buffer on
// System.Security.Cryptography (RSA PKCS#1 v1.5, AES-CBC with PKCS#7 padding).
using System;
using System.Security.Cryptography;

namespace PCLCrypto
{
    public static class WinRTCrypto
    {
        public static IAsymmetricKeyAlgorithmProviderFactory AsymmetricKeyAlgorithmProvider { get; } = new AsymmetricProviderFactory();
        public static ISymmetricKeyAlgorithmProviderFactory SymmetricKeyAlgorithmProvider { get; } = new SymmetricProviderFactory();
        public static ICryptographicEngine CryptographicEngine { get; } = new Engine();
        public static ICryptographicBuffer CryptographicBuffer { get; } = new RandomBuffer();

        private class AsymmetricProviderFactory : IAsymmetricKeyAlgorithmProviderFactory
        {
            /// <summary>
            /// The algorithm argument is ignored and every request gets RSA with PKCS#1 v1.5
            /// padding, while PCLCrypto opens the algorithm that was asked for.
            /// </summary>
            public IAsymmetricKeyAlgorithmProvider OpenAlgorithm(AsymmetricAlgorithm algorithm)
            {
                return new RsaProvider();
            }
        }

        private class RsaProvider : IAsymmetricKeyAlgorithmProvider
        {
            public ICryptographicKey CreateKeyPair(int keySize)
            {
                return new RsaKey(RSA.Create(keySize));
            }

            public ICryptographicKey ImportKeyPair(byte[] keyBlob, CryptographicPrivateKeyBlobType blobType)
            {
                var rsa = RSA.Create();
                // The blob type is ignored and the blob is always read as a PKCS#1 RSA private
                // key, unlike PCLCrypto, which reads the format that blobType names.
                rsa.ImportRSAPrivateKey(keyBlob, out _);
                return new RsaKey(rsa);
            }
        }

        private class RsaKey : ICryptographicKey
        {
            public RsaKey(RSA rsa)
            {
                Rsa = rsa;
            }

            public RSA Rsa { get; }

            public byte[] Export(CryptographicPrivateKeyBlobType blobType)
            {
                return Rsa.ExportRSAPrivateKey();
            }
        }

        private class SymmetricProviderFactory : ISymmetricKeyAlgorithmProviderFactory
        {
            /// <summary>
            /// The algorithm argument is ignored here too: every symmetric provider is AES-CBC with
            /// PKCS#7 padding.
            /// </summary>
            public ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm)
            {
                return new AesProvider();
            }
        }

        private class AesProvider : ISymmetricKeyAlgorithmProvider
        {
            public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial)
            {
                return new AesKey((byte[])keyMaterial.Clone());
            }
        }

        private class AesKey : ICryptographicKey
        {
            public AesKey(byte[] material)
            {
                Material = material;
            }

            public byte[] Material { get; }

            public byte[] Export(CryptographicPrivateKeyBlobType blobType)
            {
                throw new NotSupportedException("A symmetric key has no private key blob.");
            }
        }

        private class Engine : ICryptographicEngine
        {
            public byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv)
            {
                if (key is RsaKey rsaKey)
                    return rsaKey.Rsa.Encrypt(data, RSAEncryptionPadding.Pkcs1);
                using (var aes = CreateAes((AesKey)key))
                    return aes.EncryptCbc(data, IvFor(aes, iv), PaddingMode.PKCS7);
            }

            public byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv)
            {
                if (key is RsaKey rsaKey)
                    return rsaKey.Rsa.Decrypt(data, RSAEncryptionPadding.Pkcs1);
                using (var aes = CreateAes((AesKey)key))
                    return aes.DecryptCbc(data, IvFor(aes, iv), PaddingMode.PKCS7);
            }

            private static Aes CreateAes(AesKey key)
            {
                var aes = Aes.Create();
                aes.Key = key.Material;
                return aes;
            }

            // Without an IV, CBC starts from an all-zero block, as the package does.
            private static byte[] IvFor(Aes aes, byte[] iv)
            {
                return iv ?? new byte[aes.BlockSize / 8];
            }
        }

        private class RandomBuffer : ICryptographicBuffer
        {
            public byte[] GenerateRandom(int length)
            {
                return RandomNumberGenerator.GetBytes(length);
            }
        }
    }
}
