/*
 * Test that reports NuGet packages whose version used by a project has fallen well behind the
 * latest stable release. It walks every .csproj found two directory levels above the working
 * directory, looks up each referenced package's published versions on the public NuGet feed, and
 * compares the project's version with the newest stable one. Lookups are cached per lower-cased
 * package name, so a package shared by many projects is fetched once. Findings go into one message
 * that fails the test, or the test passes when nothing is flagged.
 */
using NuGet.Common;
using NuGet.Configuration;
using NuGet.Protocol;
using NuGet.Protocol.Core.Types;
using NUnit.Framework;
using ProjectDependencies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading;

namespace OBROVIK.UnitTests.NuGet
{
	[TestFixture]
	public class NuGetPackagesUpdateChecker
	{
		private Dictionary<string, IEnumerable<PackageSearchMetadata>> _nuGetPackageSearchMetadata = new Dictionary<string, IEnumerable<PackageSearchMetadata>>();
		private PackageMetadataResource _packageMetadataResource;
		readonly List<string> packagesToExclude = new List<string> { "DeviceSettingsKeyGen", "ObrovikLogCleaner", };
		/// <summary>
		/// Packages listed here are skipped entirely by the update check.
		/// </summary>
		readonly List<string> packagesToExcludeForCheckingAPIBreaks = new List<string> {"FtpClient", "MathNet.Numerics", "Quartz", "SharpSnmpLib", };

		[Test]
		public void CheckWhichNuGetPackagesShouldBeUpdated()
		{
			var projectsWithPackageReferences = new DirectoryInfo(".").Parent.Parent.EnumerateFiles("*.csproj", SearchOption.AllDirectories).Select(p => ProjectExtensions.ToProjectInfo(p));
			// Stays null until the first outdated package is found, which lets the final check
			// tell pass from fail without a separate flag.
			StringBuilder errorsBuilder = null;

			foreach (var projectWithPackageReferences in projectsWithPackageReferences)
			{
				var notExcludedPackages = projectWithPackageReferences.PackageReferences.Where(p => !packagesToExcludeForCheckingAPIBreaks.Contains(p.Include));

				using (var packageEnumerator = notExcludedPackages.GetEnumerator())
				{
					while (packageEnumerator.MoveNext())
					{
						var package = packageEnumerator.Current;
						var packageMetadata = NuGetPackageSearchMetadata(package.Include);
						// Exact string match against the version in the project file; if no
						// published entry has that text, the package is skipped.
						var projectPackageMetadata = packageMetadata.FirstOrDefault(p => p.Version.ToString().Equals(package.Version)); ;
						var latestPackageMetadata = LatestNotPreviewPackageMetadata(packageMetadata);

						if (projectPackageMetadata != null && latestPackageMetadata != null)
						{
							var isLatestPackageOlderThanCurrent = IsLatestPackageOlderThanCurrent(projectPackageMetadata, latestPackageMetadata);
							if (isLatestPackageOlderThanCurrent)
							{
								if (errorsBuilder == null)
								{
									errorsBuilder = new StringBuilder();
									errorsBuilder.AppendLine("The following NuGet package(s) out of date:");
								}

								errorsBuilder.AppendLine($"{projectWithPackageReferences.Name}: {package.Include} [{package.Version}]");
							}
						}
					}
				}
			}

			if (errorsBuilder == null) Assert.Pass();
			else Assert.Fail(errorsBuilder.ToString());
		}
		const bool includePrerelease = true;
		const bool includeUnlisted = true;

		IEnumerable<PackageSearchMetadata> NuGetPackageSearchMetadata(string packageName)
		{
			if (_nuGetPackageSearchMetadata.ContainsKey(packageName.ToLower()))
				return _nuGetPackageSearchMetadata[packageName.ToLower()];

			// The metadata resource is created on the first lookup and reused for the rest of the
			// run.
			if (_packageMetadataResource == null)
			{
				var providers = new List<Lazy<INuGetResourceProvider>>();
				providers.AddRange(Repository.Provider.GetCoreV3());
				var sourceRepository = new SourceRepository(new PackageSource("https://api.nuget.org/v3/index.json"), providers);
				_packageMetadataResource = sourceRepository.GetResource<PackageMetadataResource>();
			}

			// Ordered by version, then publish date, so the last stable entry is the highest
			// version.
			var searchMetadata = _packageMetadataResource.GetMetadataAsync(packageName, includePrerelease, includeUnlisted, new NullLogger(), CancellationToken.None).Result
				.Select(p => p as PackageSearchMetadata)
				.OrderBy(p => p.Version)
				.ThenBy(p => p.Published);
			// Cached under the lower-cased name so later lookups ignore case; the network call has
			// already finished through Result, so reusing the sequence only re-sorts it.
			_nuGetPackageSearchMetadata.Add(packageName.ToLower(), searchMetadata);
			return searchMetadata;
		}

		PackageSearchMetadata LatestNotPreviewPackageMetadata(IEnumerable<PackageSearchMetadata> packageSearchMetadata)
		{
			// Returns null for a missing or empty list; otherwise keeps entries without a
			// prerelease label and takes the last, or null when all are prereleases.
			if (packageSearchMetadata==null || packageSearchMetadata.Count() <= 0) return null;
			return packageSearchMetadata.Where(p => string.IsNullOrEmpty(p.Version.Release)).LastOrDefault();
		}

		/// <summary>
		/// Flags a package only when its version differs from the latest stable one, it has a
		/// publish date in 2002 or later that is earlier than the latest's, and it is at least 365
		/// days old. For example, a version published 400 days ago with a newer stable release is
		/// flagged, while the same version published 100 days ago is not.
		/// </summary>
		bool IsLatestPackageOlderThanCurrent(PackageSearchMetadata currentPackage, PackageSearchMetadata latestPackage)
		{
			var isLatestPackageOlder = currentPackage.Version != latestPackage.Version
					&& currentPackage.Published.HasValue
					&& currentPackage.Published.Value.UtcDateTime.Year >= 2002
					&& currentPackage.Published.Value < latestPackage.Published.Value;
			if (isLatestPackageOlder)
				return (DateTime.UtcNow - currentPackage.Published.Value.UtcDateTime).TotalDays >= 365;
			return false;
		}
	}
}
