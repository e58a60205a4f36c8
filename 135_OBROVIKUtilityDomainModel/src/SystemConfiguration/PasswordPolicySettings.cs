using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// Rules that passwords of application users must follow while the policy is in use.
    /// </summary>
    [DataContract(Name = "passwordPolicySettings")]
    public class PasswordPolicySettings
    {
        [DataMember(Name = "usePolicy")]
        public bool UsePolicy { get; set; }

        [DataMember(Name = "upperCaseRequired")]
        public bool UpperCaseRequired { get; set; }

        [DataMember(Name = "minUpperCaseNumber")]
        public int MinUpperCaseNumber { get; set; }

        [DataMember(Name = "lowerCaseRequired")]
        public bool LowerCaseRequired { get; set; }

        [DataMember(Name = "minLowerCaseNumber")]
        public int MinLowerCaseNumber { get; set; }

        [DataMember(Name = "numberRequired")]
        public bool NumberRequired { get; set; }

        [DataMember(Name = "minDigitsNumber")]
        public int MinDigitsNumber { get; set; }

        [DataMember(Name = "symbolRequired")]
        public bool SymbolRequired { get; set; }

        [DataMember(Name = "minSymbolsNumber")]
        public int MinSymbolsNumber { get; set; }

        /// <summary>
        /// Settings used while none are stored: the policy is off, no kind of character is
        /// required, and a required kind counts one character at least.
        /// </summary>
        public static PasswordPolicySettings GetDefaulSettings()
        {
            return new PasswordPolicySettings
            {
                UsePolicy = false,
                MinUpperCaseNumber = 1,
                MinLowerCaseNumber = 1,
                MinDigitsNumber = 1,
                MinSymbolsNumber = 1
            };
        }
    }
}
