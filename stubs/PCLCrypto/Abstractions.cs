// Stand-in for the PCLCrypto package: the interfaces and enums its callers use.
namespace PCLCrypto
{
    /// <summary>
    /// Only RsaPkcs1 is declared, while the PCLCrypto enum also names further RSA, DSA and ECDSA
    /// algorithms.
    /// </summary>
    public enum AsymmetricAlgorithm
    {
        /// <summary>RSA with PKCS#1 v1.5 encryption padding.</summary>
        RsaPkcs1,
    }

    /// <summary>
    /// Only AES-CBC with PKCS#7 is declared; PCLCrypto's enum lists further ciphers and modes.
    /// </summary>
    public enum SymmetricAlgorithm
    {
        /// <summary>AES in CBC mode with PKCS#7 padding.</summary>
        AesCbcPkcs7,
    }

    public enum CryptographicPrivateKeyBlobType
    {
        /// <summary>An RSAPrivateKey structure (PKCS#1), DER encoded.</summary>
        Pkcs1RsaPrivateKey,
    }

    public interface ICryptographicKey
    {
        byte[] Export(CryptographicPrivateKeyBlobType blobType = CryptographicPrivateKeyBlobType.Pkcs1RsaPrivateKey);
    }

    public interface IAsymmetricKeyAlgorithmProviderFactory
    {
        IAsymmetricKeyAlgorithmProvider OpenAlgorithm(AsymmetricAlgorithm algorithm);
    }

    public interface IAsymmetricKeyAlgorithmProvider
    {
        ICryptographicKey CreateKeyPair(int keySize);
        ICryptographicKey ImportKeyPair(byte[] keyBlob, CryptographicPrivateKeyBlobType blobType = CryptographicPrivateKeyBlobType.Pkcs1RsaPrivateKey);
    }

    public interface ISymmetricKeyAlgorithmProviderFactory
    {
        ISymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm);
    }

    public interface ISymmetricKeyAlgorithmProvider
    {
        ICryptographicKey CreateSymmetricKey(byte[] keyMaterial);
    }

    public interface ICryptographicEngine
    {
        byte[] Encrypt(ICryptographicKey key, byte[] data, byte[] iv = null);
        byte[] Decrypt(ICryptographicKey key, byte[] data, byte[] iv = null);
    }

    public interface ICryptographicBuffer
    {
        byte[] GenerateRandom(int length);
    }
}
