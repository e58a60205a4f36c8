/*
 * Holds what was read about one project file: its name, the file itself, and lists of its package
 * and project references.
 */
using System.IO;
using System.Collections.Generic;

namespace ProjectDependencies
{
	class ProjectInfo
	{
		private string _projectName;
		private FileInfo _file;
		private List<PackageInfo> _packageReferences;
		private List<PackageInfo> _projectReferences;

		/// <summary>
		/// Both reference lists start empty, so a project with no references yields counts of zero
		/// rather than null.
		/// </summary>
		public ProjectInfo(string name, FileInfo file)
		{
			Name = name;
			ProjectFile = file;
			PackageReferences = new List<PackageInfo>();
			ProjectReferences = new List<PackageInfo>();
		}

		public string Name
		{
			get { return _projectName; }
			private set { _projectName = value; }
		}

		public FileInfo ProjectFile
		{
			get { return _file; }
			private set { _file = value; }
		}

		public List<PackageInfo> PackageReferences
		{
			get { return _packageReferences; }
			set { _packageReferences = value; }
		}

		public List<PackageInfo> ProjectReferences
		{
			get { return _projectReferences; }
			set { _projectReferences = value; }
		}
	}
}
