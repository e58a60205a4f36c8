/*
 * Null-tolerant collection and range helpers that the validators in this namespace use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators {
	public sealed class BasicHelper {
		/// <summary>
		/// True for a null reference or a sequence with no elements; Any stops at the first
		/// element.
		/// </summary>
		public static bool IsNullOrEmpty<T>(System.Collections.Generic.IEnumerable<T> enumerable) {
			return enumerable == default(System.Collections.Generic.IEnumerable<T>) 
				|| !enumerable.Any();
		}
		
		/// <summary>
		/// Returns 0 for null instead of throwing; a non-null sequence is enumerated twice, by Any
		/// and then by Count.
		/// </summary>
		public static int Count<T>(System.Collections.Generic.IEnumerable<T> enumerable) {
			int result = 0;
			if(!IsNullOrEmpty(enumerable)) {
				result = enumerable.Count();
			}

			return result;
		}

		/// <summary>
		/// Both bounds are inclusive, so InRange(65535, 1, 65535) is true and InRange(0, 1, 65535)
		/// is false.
		/// </summary>
		public static bool InRange(int value, int minimum, int maximum) {
			return value >= minimum && value <= maximum;
		}

		/// <summary>
		/// Null gives an empty string; elements are joined with commas and no spaces.
		/// </summary>
		public static string GetString<T>(System.Collections.Generic.IEnumerable<T> enumerable)
			=> string.Join(",", enumerable ?? new T[] { });
	}
}
