// Stand-in for the device maker's BRAVALIA.PasswordEncrypt library (not served by NuGet): the one member
// the device logins call. The real transform is the device's own and unknown here; this one keys an
// HMAC-SHA256 with the user id, so a real device will refuse it (the stand-in printer checks no password).
using System;
using System.Security.Cryptography;
using System.Text;

namespace BRAVALIA.PasswordEncrypt
{
    /// <summary>
    /// Turns the password of a device login into the string the login request carries, so the
    /// request never holds the configured password as given. The user id is the key: the same
    /// password gives another string for another user.
    /// </summary>
    public class PasswordEncrypt
    {
        /// <summary>
        /// Returns the HMAC-SHA256 of the password keyed with the user id, as lower-case hex.
        /// A null user id or password counts as empty.
        /// </summary>
        public string getPasswordString(string userId, string password)
        {
            using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(userId ?? string.Empty));
            byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }
    }
}
