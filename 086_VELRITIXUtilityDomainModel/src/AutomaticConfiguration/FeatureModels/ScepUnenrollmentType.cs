/*
 * Lists the SCEP unenrollment choices as a data contract named scepUnenrollmentType. Unenroll and
 * Clean are aliases that share the values 1 and 2 with UnenrollCertificates and CleanCertificates.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "scepUnenrollmentType")]
    public enum ScepUnenrollmentType
    {
        [EnumMember] None = 0,
        [EnumMember] UnenrollCertificates,
        [EnumMember] CleanCertificates,
        // Members the callers use.
        UnEnrollEsf = 3,
        UnEnrollMfp = 4,
        Unenroll = UnenrollCertificates,
        Clean = CleanCertificates
    }
}
