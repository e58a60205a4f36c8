/*
 * Returns an error message when all three change lists are null or empty, or when an edited group
 * has an Index of 0 or less; otherwise it returns null.
 */
using System;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceUsers.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators {
	public sealed class NetworkGroupValidator {
		internal static string Check(SubmitNetworkGroupModel target) {
			if(BasicHelper.IsNullOrEmpty(target.AddedGroups)
				&& BasicHelper.IsNullOrEmpty(target.EditedGroups)
				&& BasicHelper.IsNullOrEmpty(target.DeletedGroups)) {
				return "Network group model is empty";
			}

			if(!BasicHelper.IsNullOrEmpty(target.EditedGroups)) {
				// All is only reached for a non-empty list, so an edited group with Index 0 fails
				// here.
				if(!target.EditedGroups.All(a => a.Index > 0)) {
					return "Incorrect index value for editing group. Index should be greater than 0.";
				}
			}

			return default(string);
		}
	}
}
