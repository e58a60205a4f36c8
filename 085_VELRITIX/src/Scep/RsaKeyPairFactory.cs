/*
 * Creates RSA key pairs with BouncyCastle, seeding its SecureRandom from CryptoApiRandomGenerator;
 * keySize is the modulus length in bits.
 */
using VELRITIX.Utility.Communication.Clients.Scep.Utils;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Security;

namespace Scep
{
    internal class RsaKeyPairFactory
    {
        public static AsymmetricCipherKeyPair GenerateRsaKeyPair(int keySize)
        {
            var generator = new RsaKeyPairGenerator();
            // No public exponent is given, so the generator uses its default one.
            var parameters = new KeyGenerationParameters(
                new SecureRandom(new CryptoApiRandomGenerator()) , keySize);

            generator.Init(parameters);

            return generator.GenerateKeyPair();
        }
    }
}
