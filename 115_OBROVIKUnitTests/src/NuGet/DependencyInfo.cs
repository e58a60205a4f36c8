namespace OBROVIK.UnitTests.NuGet
{
	/// <summary>
	/// Represents a NuGet dependency.
	/// </summary>
	internal class DependencyInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DependencyInfo"/> class for a given package/project name.
		/// </summary>
		/// <param name="name">The package/project name.</param>
		public DependencyInfo(string name) : this(name, string.Empty) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="DependencyInfo"/> class for a given package/project name and version.
		/// </summary>
		/// <param name="name">The package/project name.</param>
		/// <param name="version">Identifies the targeted project version.</param>
		public DependencyInfo(string name, string version)
		{
			// Name is stored as given, with no check for null or empty; parsed references carry
			// the Include attribute text unchanged.
			Name = name;
			// Version is empty for project references and can be null for a package reference that
			// has no Version attribute.
			Version = version;
		}

		/// <summary>
		/// Gets the dependency name.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Gets the project version.
		/// </summary>
		public string Version { get; private set; }
	}
}
