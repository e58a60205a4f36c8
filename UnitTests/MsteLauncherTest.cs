using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using NUnit.Framework;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// Part 111's start without a window: its example host, run under Mono as the host
    /// program starts the editor (Activator.Initialize, then MsteLauncher.Launch with "params" =
    /// template, settings file, feature), puts the settings file into a multi-file template as
    /// the feature's entry and leaves the other entries as they were. The example is built with
    /// the solution, in the same configuration as these tests.
    /// </summary>
    [TestFixture]
    public class MsteLauncherTest
    {
        [Test]
        public void Launch_WithParams_ReplacesTheFeatureInTheTemplate()
        {
            var testFolder = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            DirectoryInfo root = testFolder;
            while (!File.Exists(Path.Combine(root.FullName, "Backend.slnx")))
            {
                root = root.Parent;
            }
            string host = Path.Combine(root.FullName, "111_MSTEMultisetTemplateEditorUtilit", "example", "bin",
                testFolder.Parent.Name, "net48", "MsteHost.exe");

            string folder = Directory.CreateTempSubdirectory("mste").FullName;
            try
            {
                string template = Path.Combine(folder, "template.zip");
                using (ZipArchive zip = ZipFile.Open(template, ZipArchiveMode.Create))
                {
                    foreach (string feature in new[] { "AddressBook", "UserList" })
                    {
                        using (var writer = new StreamWriter(zip.CreateEntry(feature + ".xml").Open()))
                        {
                            writer.Write("<" + feature + "/>");
                        }
                    }
                }
                string settings = Path.Combine(folder, "users.xml");
                File.WriteAllText(settings, "<UserList><User><UserName>Ann</UserName></User></UserList>");

                var start = new ProcessStartInfo("mono") { RedirectStandardOutput = true, RedirectStandardError = true };
                foreach (string argument in new[] { host, template, settings, "UserList" })
                {
                    start.ArgumentList.Add(argument);
                }
                using (Process process = Process.Start(start))
                {
                    string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                    Assert.That(process.WaitForExit(60000), Is.True, output);
                    Assert.That(process.ExitCode, Is.Zero, output);
                }

                using (ZipArchive zip = ZipFile.OpenRead(template))
                {
                    Assert.That(zip.Entries.Select(e => e.FullName), Is.EquivalentTo(new[] { "AddressBook.xml", "UserList.xml" }));
                    Assert.That(new StreamReader(zip.GetEntry("UserList.xml").Open()).ReadToEnd(), Is.EqualTo(File.ReadAllText(settings)));
                    Assert.That(new StreamReader(zip.GetEntry("AddressBook.xml").Open()).ReadToEnd(), Is.EqualTo("<AddressBook/>"));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
