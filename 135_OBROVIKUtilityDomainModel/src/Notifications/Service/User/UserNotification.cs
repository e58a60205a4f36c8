/*
 * A notification whose category is always set to User by its constructor, with the creator's
 * optional id and login.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.User
{
    /// <summary>
    /// User notification.
    /// </summary>
    [DataContract(Name = "userNotification")]
    public class UserNotification : Notification
    {
        public UserNotification()
            : base(NotificationCategory.User)
        {
        }

        [DataMember(Name = "createdByUserId")]
        public int? CreatedByUserId { get; set; }

        [DataMember(Name = "createdByUserLogin")]
        public string CreatedByUserLogin { get; set; }
    }
}
