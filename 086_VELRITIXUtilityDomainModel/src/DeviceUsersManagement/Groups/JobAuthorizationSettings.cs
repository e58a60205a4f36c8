/*
 * Per-group job permissions: nine yes/no switches and three restriction enums, each bound from
 * form posts and serialized under the same camel-case key. The Equals overload compares all twelve
 * values, so two groups can be tested for identical permissions.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups
{
    using System.Runtime.Serialization;

    using Microsoft.AspNetCore.Mvc;

    using Enums = DeviceUsersManagement.Enums;

    /// <summary>
    /// A new instance has every switch false and every restriction set to whichever member of its
    /// enum has the value zero. Code that builds settings must set each field it wants to allow.
    /// </summary>
    [DataContract(Name = "jobAuthorizationSettings")]
    public sealed class JobAuthorizationSettings
    {
        /// <summary>
        /// Each property gives the same name to DataMember and FromForm, so a posted form field and
        /// the serialized field share one key; renaming one without the other splits them.
        /// </summary>
        [DataMember(Name = "isMonoPrintPermitted")]
        [FromForm(Name = "isMonoPrintPermitted")]
        public bool IsMonoPrintPermitted
        {
            get;
            set;
        }

        [DataMember(Name = "isColorPrintPermitted")]
        [FromForm(Name = "isColorPrintPermitted")]
        public bool IsColorPrintPermitted
        {
            get;
            set;
        }

        [DataMember(Name = "isMonoCopyPermitted")]
        [FromForm(Name = "isMonoCopyPermitted")]
        public bool IsMonoCopyPermitted
        {
            get;
            set;
        }

        [DataMember(Name = "isSingleColorCopyPermitted")]
        [FromForm(Name = "isSingleColorCopyPermitted")]
        public bool IsSingleColorCopyPermitted
        {
            get;
            set;
        }

        [DataMember(Name = "isFullColorCopyPermitted")]
        [FromForm(Name = "isFullColorCopyPermitted")]
        public bool IsFullColorCopyPermitted
        {
            get;
            set;
        }

        [DataMember(Name = "isSendPermitted")]
        [FromForm(Name = "isSendPermitted")]
        public bool IsSendPermitted
        {
            get;
            set;
        }

        [DataMember(Name = "isFaxTxPermitted")]
        [FromForm(Name = "isFaxTxPermitted")]
        public bool IsFaxTxPermitted
        {
            get;
            set;
        }

        [DataMember(Name = "isStoringInBoxPermitted")]
        [FromForm(Name = "isStoringInBoxPermitted")]
        public bool IsStoringInBoxPermitted
        {
            get;
            set;
        }

        [DataMember(Name = "isStoringInMemoryPermitted")]
        [FromForm(Name = "isStoringInMemoryPermitted")]
        public bool IsStoringInMemoryPermitted
        {
            get;
            set;
        }

        /// <summary>
        /// The three restriction enums come from the DeviceUsersManagement.Enums alias. Their wire
        /// value is whatever the serializer writes for an enum.
        /// </summary>
        [DataMember(Name = "duplexRestriction")]
        [FromForm(Name = "duplexRestriction")]
        public Enums.DuplexRestriction DuplexRestriction
        {
            get;
            set;
        }

        [DataMember(Name = "combineRestriction")]
        [FromForm(Name = "combineRestriction")]
        public Enums.CombineRestriction CombineRestriction
        {
            get;
            set;
        }

        [DataMember(Name = "ecoPrintRestriction")]
        [FromForm(Name = "ecoPrintRestriction")]
        public Enums.EcoPrintRestriction EcoPrintRestriction
        {
            get;
            set;
        }

        /// <summary>
        /// This overload is reached only by calls typed as JobAuthorizationSettings.
        /// Equals(object), GetHashCode and hash-based collections keep the default reference
        /// behaviour. Passing null throws a NullReferenceException on the first member access.
        /// </summary>
        public bool Equals(JobAuthorizationSettings jobAuthorizationSettings)
        {
            // The && chain stops at the first mismatch. For example, two instances that differ
            // only in EcoPrintRestriction pass eleven comparisons and return false on the twelfth.
            // Enums compare by value. A new property is ignored here until it is added to this
            // chain.
            return (this.IsMonoPrintPermitted == jobAuthorizationSettings.IsMonoPrintPermitted) &&
                   (this.IsColorPrintPermitted == jobAuthorizationSettings.IsColorPrintPermitted) &&
                   (this.IsMonoCopyPermitted == jobAuthorizationSettings.IsMonoCopyPermitted) &&
                   (this.IsSingleColorCopyPermitted == jobAuthorizationSettings.IsSingleColorCopyPermitted) &&
                   (this.IsFullColorCopyPermitted == jobAuthorizationSettings.IsFullColorCopyPermitted) &&
                   (this.IsSendPermitted == jobAuthorizationSettings.IsSendPermitted) &&
                   (this.IsFaxTxPermitted == jobAuthorizationSettings.IsFaxTxPermitted) &&
                   (this.IsStoringInBoxPermitted == jobAuthorizationSettings.IsStoringInBoxPermitted) &&
                   (this.IsStoringInMemoryPermitted == jobAuthorizationSettings.IsStoringInMemoryPermitted) &&
                   (this.DuplexRestriction == jobAuthorizationSettings.DuplexRestriction) &&
                   (this.CombineRestriction == jobAuthorizationSettings.CombineRestriction) &&
                   (this.EcoPrintRestriction == jobAuthorizationSettings.EcoPrintRestriction);
        }
    }
}
