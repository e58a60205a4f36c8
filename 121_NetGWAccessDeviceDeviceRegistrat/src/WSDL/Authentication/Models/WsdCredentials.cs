/*
 * Holds a login and password pair used for WSD authentication on a device. Equality is by value,
 * so two instances with the same strings compare equal and hash alike. This lets an instance be
 * matched against the static default pair or used as a dictionary key.
 */
using System;

namespace NetGW.AccessDevice.DeviceRegistration.WSDL.Authentication.Models
{
    /// <summary>
    /// Represents WSD credentials for authentication on device
    /// </summary>
    public class WsdCredentials
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WsdCredentials"/> class.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="password">The password.</param>
        public WsdCredentials(string login, string password)
        {
            this.Login = login;
            this.Password = password;
        }

        /// <summary>
        /// Default NetGravity credentials on device
        /// </summary>
        public static readonly WsdCredentials RSAdmin = new WsdCredentials("RSAdmin", "RSAdmin");

        /// <summary>
        /// Gets login
        /// </summary>
        public string Login { get; }

        /// <summary>
        /// Gets password
        /// </summary>
        public string Password { get; }

        public static bool operator ==(WsdCredentials left, WsdCredentials right)
        {
            // The casts to object compare references, so this operator does not call itself; two
            // nulls are equal, and null against an instance is not.
            return (object)left == null ? (object)right == null : left.Equals(right);
        }

        public static bool operator !=(WsdCredentials left, WsdCredentials right)
        {
            return !(left == right);
        }

        public bool Equals(WsdCredentials wsdCredentials)
        {
            // For a non-null argument the != call runs the operator once more with null on one
            // side, which ends through the reference check; the string comparisons are ordinal and
            // case-sensitive.
            return wsdCredentials != null
                   && this.Login == wsdCredentials.Login
                   && this.Password == wsdCredentials.Password;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as WsdCredentials);
        }

        public override int GetHashCode()
        {
            // Combining both strings keeps the hash in line with Equals; HashCode is seeded per
            // process, so the values differ between runs.
            var hashCodeCombiner = new HashCode();

            hashCodeCombiner.Add(this.Login);
            hashCodeCombiner.Add(this.Password);

            return hashCodeCombiner.ToHashCode();
        }
    }
}
