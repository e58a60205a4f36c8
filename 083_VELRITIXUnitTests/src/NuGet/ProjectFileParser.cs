/*
 * Reads a project file as XML and gathers its PackageReference and ProjectReference items into a
 * ProjectInfo named after the file without its extension. ParseProjectFile, an extension on
 * FileInfo, loads the document, walks every ItemGroup below the root and appends one
 * DependencyInfo per reference element. Package entries carry their Version attribute, while
 * project references get an empty version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VELRITIX.UnitTests.NuGet
{
    internal class ProjectInfo
    {
        public ProjectInfo(string name, FileInfo projectFile)
        {
            Name = name;
            ProjectFile = projectFile;
            PackageReferences = new List<DependencyInfo>();
            ProjectReferences = new List<DependencyInfo>();
        }

        public string Name { get; private set; }
        public FileInfo ProjectFile { get; private set; }
        public List<DependencyInfo> PackageReferences { get; set; }
        public List<DependencyInfo> ProjectReferences { get; set; }
    }

    internal class DependencyInfo
    {
        public DependencyInfo(string name)
            : this(name, string.Empty)
        {
        }

        public DependencyInfo(string name, string version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; private set; }
        public string Version { get; private set; }
    }

    internal static class ProjectFileParser
    {
        public static ProjectInfo ParseProjectFile(this FileInfo projectFile)
        {
            ProjectInfo project = new ProjectInfo(Path.GetFileNameWithoutExtension(projectFile.Name), projectFile);

            XDocument document = XDocument.Load(projectFile.FullName);
            // Names are qualified with the root's own namespace, so files that declare a default
            // XML namespace and files without one both match.
            XNamespace xNamespace = document.Root.Name.Namespace;
            foreach (var group in document.Root.Descendants(xNamespace + "ItemGroup"))
            {
                // A missing Version attribute gives null, not the empty string the one-argument
                // DependencyInfo constructor uses. A reference element without Include throws
                // NullReferenceException.
                project.PackageReferences.AddRange(group.Elements(xNamespace + "PackageReference").Select(dep => new DependencyInfo(dep.Attribute("Include").Value, dep.Attribute("Version")?.Value)));
                project.ProjectReferences.AddRange(group.Elements(xNamespace + "ProjectReference").Select(dep => new DependencyInfo(dep.Attribute("Include").Value)));
            }

            return project;
        }
    }
}
