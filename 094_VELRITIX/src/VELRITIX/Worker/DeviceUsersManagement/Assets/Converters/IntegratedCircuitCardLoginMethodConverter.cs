/*
 * Converts between card login types and password login types in both directions, returning null
 * for null input or for any value that no case handles. Going from card type to password type, the
 * two LDAP modes also depend on which password types are available. Because of that, the two
 * Convert methods are not strict inverses of each other.
 */
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public sealed class IntegratedCircuitCardLoginMethodConverter
    {
        /// <summary>
        /// A null availablePasswords is treated the same as a list that lacks FixedPhrase.
        /// </summary>
        public static PasswordLoginType? Convert(
            ICcardLoginTypes? loginType,
            IEnumerable<PasswordLoginType> availablePasswords)
        {
            if (!loginType.HasValue)
            {
                return null;
            }

            switch (loginType)
            {
                case ICcardLoginTypes.None:
                    return PasswordLoginType.MachinePassword;
                case ICcardLoginTypes.Plain:
                    return PasswordLoginType.FixedPhrase;
                case ICcardLoginTypes.LdapOrPlain:
                    // LdapOrPlain becomes FixedPhrase when FixedPhrase is available and
                    // EncryptionKey otherwise.
                    if (availablePasswords != null &&
                        availablePasswords.Contains(PasswordLoginType.FixedPhrase))
                    {
                        return PasswordLoginType.FixedPhrase;
                    }

                    return PasswordLoginType.EncryptionKey;
                case ICcardLoginTypes.LdapAndPlain:
                    // LdapAndPlain becomes MachinePassword when FixedPhrase is available and
                    // IntegratedCircuitCard otherwise. For example, LdapAndPlain with
                    // [FixedPhrase] gives MachinePassword, and the reverse Convert turns that into
                    // None, not back into LdapAndPlain.
                    if (availablePasswords != null &&
                        availablePasswords.Contains(PasswordLoginType.FixedPhrase))
                    {
                        return PasswordLoginType.MachinePassword;
                    }

                    return PasswordLoginType.IntegratedCircuitCard;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps each of the four password types to exactly one card type, with no dependence on
        /// which passwords are available. Any other value gives null.
        /// </summary>
        public static ICcardLoginTypes? Convert(PasswordLoginType? passwordLoginType)
        {
            if (!passwordLoginType.HasValue)
            {
                return null;
            }

            switch (passwordLoginType)
            {
                case PasswordLoginType.MachinePassword:
                    return ICcardLoginTypes.None;
                case PasswordLoginType.FixedPhrase:
                    return ICcardLoginTypes.Plain;
                case PasswordLoginType.EncryptionKey:
                    return ICcardLoginTypes.LdapOrPlain;
                case PasswordLoginType.IntegratedCircuitCard:
                    return ICcardLoginTypes.LdapAndPlain;
                default:
                    return null;
            }
        }
    }
}
