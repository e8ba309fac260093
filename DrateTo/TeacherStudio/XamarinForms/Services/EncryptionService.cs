/*
 * Provides password-based AES encryption and salted SHA-256 hashing. Encrypt uses PBKDF2 (SHA-1,
 * 1000 iterations) on the password and a fresh random salt. This yields a 32-byte key and a
 * 16-byte IV, and the salt and IV are appended to the ciphertext. Decrypt splits that layout apart
 * again and derives the key anew from the stored salt. The string overloads wrap this with UTF-16
 * text and Base64. GetHash stores a Base64 salt and a hex hash joined by an underscore, which
 * ExtractHash and VerifyHash split again.
 */
using System.Security.Cryptography;
using System.Text;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.XamarinForms.Services
{
    public class EncryptionService : IEncryptionService
    {
        private readonly int _saltLength;
        private readonly int _keyLength = 256;
        private readonly int _keySize = 32;
        private readonly int _ivSize = 16;
        private readonly int _iterations = 1000;

        public EncryptionService()
        {
            // 256 / 8 gives a 32-byte salt, the same length Decrypt assumes when it slices its
            // input.
            _saltLength = _keyLength / 8;
        }

        public byte[] GenerateSalt(int length)
        {
            return RandomNumberGenerator.GetBytes(length);
        }

        private void GenerateKeyMaterial(string password, byte[] salt, int iterationCount, out byte[] keyMaterial, out byte[] iv)
        {
            using var rfc = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(password), salt, iterationCount, HashAlgorithmName.SHA1);
            // One 48-byte output is split: bytes 0–31 become the AES-256 key and bytes 32–47 the
            // IV.
            var bytes = rfc.GetBytes(_keySize + _ivSize).ToArray();

            keyMaterial = new ArraySegment<byte>(bytes, 0, _keySize).ToArray();
            iv = new ArraySegment<byte>(bytes, _keySize, _ivSize).ToArray();
        }

        public byte[] Encrypt(string password, byte[] data)
        {
            var salt = GenerateSalt(_saltLength);
            GenerateKeyMaterial(password, salt, _iterations, out var keyMaterial, out var iv);

            using var aesManaged = Aes.Create();
            aesManaged.Key = keyMaterial;
            aesManaged.IV = iv;

            // Output layout is ciphertext, then the 32-byte salt, then the 16-byte IV; Decrypt
            // relies on this order.
            return aesManaged.CreateEncryptor(aesManaged.Key, aesManaged.IV).TransformFinalBlock(data, 0, data.Length)
                .Concat(salt).Concat(aesManaged.IV).ToArray();
        }

        public string Encrypt(string password, string data)
        {
            if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }

            // Encoding.Unicode is UTF-16, so Decrypt(string, string) must decode with the same
            // encoding.
            var bytes = Encoding.Unicode.GetBytes(data);
            return Convert.ToBase64String(Encrypt(password, bytes));
        }

        public byte[] Decrypt(string password, byte[] data)
        {
            var offset = 0;
            // The last 48 bytes are salt and IV, so a 64-byte input leaves 16 bytes of ciphertext.
            // An input shorter than 48 bytes gives a negative length, and ArraySegment throws.
            var ciphertextLength = data.Length - _ivSize - _saltLength;
            var ciphertext = new ArraySegment<byte>(data, offset, ciphertextLength).ToArray();
            offset = ciphertextLength;

            var salt = new ArraySegment<byte>(data, offset, _saltLength).ToArray();
            offset = ciphertextLength + _saltLength;

            var iv = new ArraySegment<byte>(data, offset, _ivSize).ToArray();

            // The IV read from the data is replaced by one derived again from password and salt.
            // It equals the stored IV whenever the data came from Encrypt.
            GenerateKeyMaterial(password, salt, _iterations, out var keyMaterial, out iv);

            using var aesManaged = Aes.Create();
            aesManaged.Key = keyMaterial;
            aesManaged.IV = iv;
            // With a wrong password the derived key differs, and TransformFinalBlock typically
            // throws a CryptographicException on invalid padding.
            return aesManaged.CreateDecryptor(aesManaged.Key, aesManaged.IV).TransformFinalBlock(ciphertext, 0, ciphertext.Length);
        }

        public string Decrypt(string password, string data)
        {
            var bytes = Convert.FromBase64String(data);
            var decryptedBytes = Decrypt(password, bytes);

            return Encoding.Unicode.GetString(decryptedBytes, 0, decryptedBytes.Length);
        }

        public string GetHash(string unprotected)
        {
            if (string.IsNullOrEmpty(unprotected))
            {
                return string.Empty;
            }

            // 32 random bytes give a 44-character Base64 salt, and CreateHash adds 64 hex
            // characters after the underscore.
            var salt = Convert.ToBase64String(GenerateSalt(_saltLength).ToArray());
            var hash = CreateHash(unprotected, salt);

            var result = new[] {
                salt,
                hash};

            return string.Join("_", result);
        }

        public string ExtractHash(string @protected)
        {
            if (string.IsNullOrEmpty(@protected))
            {
                return string.Empty;
            }

            // Exactly two underscore-separated parts are required; any other count yields an empty
            // string.
            var parts = @protected.Split('_');
            if (parts.Length != 2)
            {
                return string.Empty;
            }

            return parts[1];
        }

        public bool VerifyHash(string @protected, string verify)
        {
            if (string.IsNullOrEmpty(@protected))
            {
                return false;
            }

            var parts = @protected.Split('_');
            if (parts.Length != 2)
            {
                return false;
            }

            // The first part is the salt text exactly as GetHash wrote it, used unchanged as the
            // hashing prefix.
            var saltHex = parts[0];
            var oldHash = parts[1];
            var newHash = CreateHash(verify, saltHex);

            // A match is also accepted when the stored hash equals the hash of the input with an
            // empty salt.
            return oldHash == newHash || oldHash == CreateHash(verify, string.Empty);
        }

        private string CreateHash(string password, string salt)
        {
            using var sha = SHA256.Create();
            // The salt string is placed before the password before UTF-8 encoding; the 32-byte
            // digest becomes 64 lowercase hex characters.
            var rawHash = sha.ComputeHash(Encoding.UTF8.GetBytes(salt + password));

            var hashHex = new StringBuilder();
            for (var i = 0; i < rawHash.Length; i++)
            {
                hashHex.Append(rawHash[i].ToString("x2"));
            }

            return hashHex.ToString();
        }
    }
}
