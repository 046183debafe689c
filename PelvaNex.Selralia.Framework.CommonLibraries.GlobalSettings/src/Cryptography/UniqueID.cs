using System;
using System.Security.Cryptography;
using System.Text;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Cryptography
{
    /// <summary>
    /// UniqueID
    /// 
    /// Creates identifiers that are unique for each call, used to name registry keys,
    /// menu items and windows.
    /// 
    /// </summary>
    public static class UniqueID
    {
        /// <summary>
        /// Creates a new unique identifier: the SHA-256 hash of a new GUID as
        /// 64 upper-case hexadecimal characters.
        /// </summary>
        /// <returns>
        /// The new identifier.
        /// </returns>
        public static string GenerateSHA256GUID()
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Guid.NewGuid().ToByteArray());
                StringBuilder id = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    id.Append(b.ToString("X2"));
                }
                return id.ToString();
            }
        }
    }
}
