namespace VELRITIX.AccessDevice.HyPASController.Types
{
	/// <summary>
	/// Application identity and flags read from the header of a HyPAS package file.
	/// </summary>
	public sealed class PackageInfo
	{
		public string ApplicationID { get; set; } = string.Empty;

		public string ApplicationName { get; set; } = string.Empty;

		public string ApplicationVersion { get; set; } = string.Empty;

		public bool IsActivationRequired { get; set; }

		public bool IsMobile { get; set; }
	}
}
