/*
 * Carries one batch of network group changes as three collections (added, edited and deleted),
 * bound from form fields or data-contract members named "added", "edited" and "deleted".
 * NetworkGroupValidator.Check rejects a batch whose three collections are all null or empty, and
 * one where an edited group has an Index of 0 or less.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using Microsoft.AspNetCore.Mvc;

namespace VELRITIX.Utility.DomainModel.DeviceUsers.Submit {
	[DataContract(Name = "submitNetworkGroupModel")]
	public sealed class SubmitNetworkGroupModel {
		[DataMember(Name = "added")]
		[FromForm(Name = "added")]
		public System.Collections.Generic.IEnumerable<NetworkGroup> AddedGroups { get; set; }

		[DataMember(Name = "edited")]
		[FromForm(Name = "edited")]
		public System.Collections.Generic.IEnumerable<NetworkGroup> EditedGroups { get; set; }

		[DataMember(Name = "deleted")]
		[FromForm(Name = "deleted")]
		public System.Collections.Generic.IEnumerable<NetworkGroup> DeletedGroups { get; set; }
	}
}
