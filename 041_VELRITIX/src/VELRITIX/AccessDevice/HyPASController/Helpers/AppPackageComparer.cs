/*
 * A package matches an installed application only when ID, name and version are all equal under
 * ordinal, case-sensitive string comparison.
 */
using VELRITIX.AccessDevice.HyPASController.Types;

namespace VELRITIX.AccessDevice.HyPASController.Helpers
{
	public static class AppPackageComparer
	{
		public static bool Compare(PackageInfo package, ApplicationValue application)
		{
			return package.ApplicationID == application.ApplicationID && package.ApplicationName == application.ApplicationName && package.ApplicationVersion == application.ApplicationVersion;
		}
	}
}
