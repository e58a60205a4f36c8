using System.Collections.Generic;
using System.IO;

namespace OBROVIK.UnitTests.NuGet
{
	/// <summary>
	/// Represents a project being passed in for the ProjectReferenceTest.
	/// </summary>
	internal class ProjectInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectInfo"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="projectFile">The project file.</param>
		public ProjectInfo(string name, FileInfo projectFile)
		{
			Name = name;
			ProjectFile = projectFile;
			// Both lists start empty, so a project file with no references gives empty lists
			// rather than null.
			PackageReferences = new List<DependencyInfo>();
			ProjectReferences = new List<DependencyInfo>();
		}

		/// <summary>
		/// Gets the project name.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Gets th csproj file.
		/// </summary>
		public FileInfo ProjectFile { get; private set; }

		/// <summary>
		/// Gets or sets the Project package references.
		/// </summary>
		public List<DependencyInfo> PackageReferences { get; set; }

		/// <summary>
		/// Gets or sets the project's references.
		/// </summary>
		/// <value>
		/// The project references.
		/// </value>
		public List<DependencyInfo> ProjectReferences { get; set; }
	}
}
