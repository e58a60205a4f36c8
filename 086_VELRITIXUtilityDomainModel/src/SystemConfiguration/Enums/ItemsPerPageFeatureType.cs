using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SystemConfiguration.Enums
{
	/// <summary>
	/// To store AmountItemsPerPage for different screen model
	/// </summary>
	[DataContract(Name = "itemsPerPageFeatureType")]
	public enum ItemsPerPageFeatureType
	{
		/// <summary>
		/// None selection.
		/// </summary>
		None = 0,
		/// <summary>
		/// The Device List screen.
		/// </summary>
		DeviceList = 1,
		/// <summary>
		/// The Task/Active screen.
		/// </summary>
		Tasks_Active = 2,
		/// <summary>
		/// The Contacts screen.
		/// </summary>
		Device_AddressBook_Contacts = 3,
		/// <summary>
		/// The Local Users screen.
		/// </summary>
		Device_Users = 4,
		/// <summary>
		/// The Device Notification screen.
		/// </summary>
		Notifications_Devices = 5,
		/// <summary>
		/// The Report List screen.
		/// </summary>
		ReportList = 6,
		/// <summary>
		/// The System Notification screen.
		/// </summary>
		Notifications_System = 7,
		/// <summary>
		/// The User Notification screen.
		/// </summary>
		Notifications_User = 8,
		/// <summary>
		/// The Scheduled Task screen.
		/// </summary>
		Tasks_Scheduled = 9,
		/// <summary>
		/// The Completed Task screen.
		/// </summary>
		Tasks_Completed = 10,
		/// <summary>
		/// The Groups screen.
		/// </summary>
		Device_AddressBook_Groups = 11,
		/// <summary>
		/// The OneTouch Keys screen.
		/// </summary>
		Device_AddressBook_OneTouchKeys = 12,
		/// <summary>
		/// The Network Group screen.
		/// </summary>
		Device_NetworkGroups = 13,
		/// <summary>
		/// The Report Template screen.
		/// </summary>
		Report_Templates = 14,
		/// <summary>
		/// The Notification Template screen.
		/// </summary>
		Notification_Templates = 15,
		/// <summary>
		/// The Simple Login screen.
		/// </summary>
		Device_Users_SimpleLoginKeys = 16,
		/// <summary>
		/// The Cloud Access screen.
		/// </summary>
		Device_Cloud_Access = 17,
		/// <summary>
		/// The Account list screen.
		/// </summary>
		AccountList = 18,
		/// <summary>
		/// The Device tab - Account list screen.
		/// </summary>
		Device_AccountList = 19,
		/// <summary>
		/// The Device address book tab - Properties screen.
		/// </summary>
		Device_AddressBookIndividual_Properties = 22,
		/// <summary>
		/// The Device address book tab - Contacts screen.
		/// </summary>
		Device_AddressBookIndividual_Contacts = 23,
		/// <summary>
		/// The Device address book tab - Groups screen.
		/// </summary>
		Device_AddressBookIndividual_Groups = 24,
		/// <summary>
		/// The Device address book tab - OneTouch Keys screen.
		/// </summary>
		Device_AddressBookIndividual_OneTouchKeys = 25,
		// Members the callers use.
		UserManagementRoleMembers = 26
	}
}
