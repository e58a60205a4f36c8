using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace OBROVIK.UnitTests.NuGet
{
	/// <summary>
	/// Provides the ability to parse the .csproj file.
	/// </summary>
	internal static class ProjectFileParser
	{
		/// <summary>
		/// Parses the csproj file for the project to generate the ProjectInfo model.
		/// </summary>
		/// <param name="projectFile">The project file.</param>
		public static ProjectInfo ParseProjectFile(this FileInfo projectFile)
		{
			// The project name is the file name without its extension, e.g. "Foo.Tests.csproj"
			// gives "Foo.Tests".
			var projectInfo = new ProjectInfo(Path.GetFileNameWithoutExtension(projectFile.Name), projectFile);

			var doc = XDocument.Load(projectFile.FullName);

			// Element names are built in the root's namespace, so both old-style files with the
			// MSBuild namespace and SDK-style files without one match.
			var nameSpace = doc.Root.Name.Namespace;

			// Descendants also finds item groups nested inside targets or conditions, so their
			// references are listed too.
			foreach (var dependenciesGroup in doc.Root
				.Descendants(nameSpace + "ItemGroup"))
			{
				// A PackageReference without an Include attribute throws NullReferenceException
				// here; a missing Version only yields null.
				projectInfo.PackageReferences.AddRange(dependenciesGroup.Elements(nameSpace + "PackageReference")
					.Select(dep => new DependencyInfo(dep.Attribute("Include").Value, dep.Attribute("Version")?.Value)));

				projectInfo.ProjectReferences.AddRange(dependenciesGroup.Elements(nameSpace + "ProjectReference")
					.Select(dep => new DependencyInfo(dep.Attribute("Include").Value)));
			}

			return projectInfo;
		}
	}
}
