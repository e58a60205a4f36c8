/*
 * Data contract challengePassWorkerInfo carrying two strings, challengePassCollectionId and
 * univChallengePass, each serialized under its own lower-camel name.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates
{
    [DataContract(Name = "challengePassWorkerInfo")]
    public class ChallengePassWorkerInfo
    {
        private string challengePassCollectionId;
        /// <summary>
        /// Both values default to null and are stored exactly as assigned, with no trimming or
        /// format check.
        /// </summary>
        private string univChallengePass;

        [DataMember(Name = "challengePassCollectionId")]
        public string ChallengePassCollectionId
        {
            get
            {
                return this.challengePassCollectionId;
            }
            set
            {
                this.challengePassCollectionId = value;
            }
        }

        [DataMember(Name = "univChallengePass")]
        public string UnivChallengePass
        {
            get
            {
                return this.univChallengePass;
            }
            set
            {
                this.univChallengePass = value;
            }
        }
    }
}
