/*
 * Holds an account's code together with its display name.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users {
	public class AccountValue {
		public string Code { get; set; }

		public string Name { get; set; }

		public AccountValue() { }

		public AccountValue(string code, string name) {
			this.Code = code;
			this.Name = name;
		}

		public override string ToString() {
			// Name is shown only when Code is set, so a null or empty Code gives an empty string
			// even if Name has a value.
			if(!string.IsNullOrEmpty(Code)) {
				return Name;
			}

			return "";
		}
	}

}
