/*
 * One network group as posted from a form and serialized: a position index, a numeric id, a name,
 * an access level and its own job-permission settings. The settings object starts filled in, so it
 * is never null after construction.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Microsoft.AspNetCore.Mvc;

    [DataContract(Name = "networkGroup")]
    public sealed class NetworkGroup
    {
        [DataMember(Name = "index")]
        [FromForm(Name = "index")]
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// GroupId is an unsigned 32-bit value, so a bound value must fall between 0 and
        /// 4294967295.
        /// </summary>
        [DataMember(Name = "groupId")]
        [FromForm(Name = "groupId")]
        [Required()]
        public UInt32 GroupId
        {
            get;
            set;
        }

        [DataMember(Name = "name")]
        [FromForm(Name = "name")]
        [Required()]
        public String Name
        {
            get;
            set;
        }

        [DataMember(Name = "accessLevel")]
        [FromForm(Name = "accessLevel")]
        [Required()]
        public AccessLevel AccessLevel
        {
            get;
            set;
        }

        /// <summary>
        /// The settings are created with the group. Because the class is sealed, the protected
        /// setter lets only this class replace the instance, while callers can still change its
        /// individual flags.
        /// </summary>
        [DataMember(Name = "jobAuthorizationSettings")]
        [FromForm(Name = "jobAuthorizationSettings")]
        public JobAuthorizationSettings JobAuthorizationSettings
        {
            get;
            protected set;
        } = new JobAuthorizationSettings();
    }
}
