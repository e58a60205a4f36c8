/*
 * An exception type with no message or extra state, created through a parameterless constructor.
 */
using OBROVIK.Utility.DomainModel.Notifications;
using System;

namespace VELRITIX.Utility.DomainModel.Notifications
{
	public class NotificationTemplateNotFoundException : Exception
	{
		public NotificationTemplateNotFoundException() : base() { }
	}
}
