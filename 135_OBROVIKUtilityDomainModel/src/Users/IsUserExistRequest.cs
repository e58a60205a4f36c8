/*
 * Asks about one user by name, by id or by both; either may be absent, since UserId is nullable
 * and UserName has no check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Users
{
    /// <summary>
    /// Is user exist request.
    /// </summary>
    [DataContract(Name = "isUserExistRequest")]
    public class IsUserExistRequest
    {
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "userId")]
        public int? UserId { get; set; }
    }
}
