using System.Security.Cryptography;
using System.Text;

namespace OBROVIK.Utility.Communication.Helpers
{
    /// <summary>
    /// Stand-in for the sign-in of the program's own services to each other, which the first
    /// commit does not hold: the program's clients send this run's secret in
    /// <see cref="HeaderName"/>, and a request carrying it is signed in as the program itself. The
    /// first process makes the secret; the processes it starts get it through the environment
    /// (see the process controller).
    /// </summary>
    public static class ServiceIdentity
    {
        /// <summary>The request header carrying the secret.</summary>
        public const string HeaderName = "X-Obrovik-Service";

        /// <summary>The environment variable handing the secret to the processes this one starts.</summary>
        public const string Variable = "OBROVIK_SERVICE_SECRET";

        /// <summary>This run's secret.</summary>
        public static string Secret { get; } = CreateSecret();

        /// <summary>Whether <paramref name="value"/> is this run's secret.</summary>
        public static bool IsSecret(string value)
        {
            return !string.IsNullOrEmpty(value) && CryptographicOperations.FixedTimeEquals(
                Encoding.UTF8.GetBytes(value), Encoding.UTF8.GetBytes(Secret));
        }

        private static string CreateSecret()
        {
            var secret = Environment.GetEnvironmentVariable(Variable);
            return string.IsNullOrEmpty(secret) ? Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)) : secret;
        }
    }
}
