/*
 * Test that fails when any .csproj found two levels above the working directory references another
 * project, except the test project itself, matched by its assembly name. The failure message lists
 * each such project with the Include values of its project references; if no project has any, the
 * test passes.
 */
using NUnit.Framework;
using ProjectDependencies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace OBROVIK.UnitTests.NuGet
{
	[TestFixture]
	public class ProjectDependenciesChecker
	{
		/// <summary>
		/// Only this test project's assembly name is excluded, so it alone may hold project
		/// references.
		/// </summary>
		readonly List<string> testProjectNames = new List<string> { typeof(ProjectDependenciesChecker).Assembly.GetName().Name };

		[Test]
		public void CheckWhetherProjectsDoNotDependOnAnotherProjects()
		{
			var projectWithReferences = new DirectoryInfo(".").Parent.Parent.EnumerateFiles("*.csproj", SearchOption.AllDirectories).Select(p => ProjectExtensions.ToProjectInfo(p))
				.Where(p => p.ProjectReferences.Count > 0 && testProjectNames.Contains(p.Name) == false);

			if (projectWithReferences.Count() == 0) Assert.Pass();

			StringBuilder errorBuilder = new StringBuilder();
			errorBuilder.AppendLine("The following projects contain references to another projects:");

			foreach (var project in projectWithReferences)
			{
				errorBuilder.AppendFormat("{0}: {1}", project.Name, string.Join(", ", project.ProjectReferences.Select(p => p.Include).ToArray()));
				errorBuilder.AppendLine();
			}
			Assert.Fail(errorBuilder.ToString());
		}
	}
}
