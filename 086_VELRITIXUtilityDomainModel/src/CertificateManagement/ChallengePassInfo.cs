/*
 * Holds a sequence of challenge passwords and a separate UnivChallengePass string, serialized as
 * ChallengePassSettings rather than under the class name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "ChallengePassSettings")]
    public class ChallengePassInfo
    {
        [DataMember(Name = "challengePasswords")]
        public IEnumerable<string> ChallengePasswords { get; set; }

        [DataMember(Name = "univChallengePass")]
        public string UnivChallengePass { get; set; }
    }
}
