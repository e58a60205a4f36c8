/*
 * Reads a project file as XML and builds a ProjectInfo named after the file name without
 * extension, listing its package and project references. ToProjectInfo scans every ItemGroup under
 * the root and records each reference's Include, plus Version for packages, as a PackageInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ProjectDependencies
{
    internal class PackageInfo
    {
        /// <summary>
        /// Project references use this form, so their Version is an empty string.
        /// </summary>
        public PackageInfo(string include) : this(include, string.Empty)
        {

        }
        public PackageInfo(string include, string version)
        {
            Include = include;
            Version = version;
        }
        public string Include { get; private set; }
        public string Version { get; private set; }
    }

    internal static class ProjectExtensions
    {
        public static ProjectInfo ToProjectInfo(this FileInfo projectFile)
        {
            var project = new ProjectInfo(Path.GetFileNameWithoutExtension(projectFile.Name), projectFile);
            var projectDocument = XDocument.Load(projectFile.FullName);
            // Every element lookup uses the root's namespace, so files with or without a default
            // XML namespace both match.
            XNamespace ns = projectDocument.Root.Name.Namespace;

            foreach (var group in projectDocument.Root.Descendants(ns + "ItemGroup"))
            {
                // An element without Include throws here, while a missing Version gives null
                // rather than empty.
                project.PackageReferences.AddRange(group.Elements(ns + "PackageReference").Select(prElement => new PackageInfo(prElement.Attribute("Include").Value, prElement.Attribute("Version")?.Value)));
                project.ProjectReferences.AddRange(group.Elements(ns + "ProjectReference").Select(prElement => new PackageInfo(prElement.Attribute("Include").Value)));
            }

            return project;
        }
    }
}
