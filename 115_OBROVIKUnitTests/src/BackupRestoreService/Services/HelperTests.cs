using VELRITIX.UnitTests;
using NUnit.Framework;
using NUnit.Framework.Legacy;

namespace OBROVIK.UnitTests.BackupRestoreService.Services
{
    using OBROVIK.Worker.BackupRestore.Assets;

    [TestFixture]
    public class HelperTests
    {
        [SetUp]
        public void SetUp()
        {
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-3844")]
        public void GenerateFileName_NewProductName()
        {
            var file = Helper.GenerateFileName();
            // "DM_Database_Backup" is also a substring of the OBROVIK and VELRITIX names, so the next test
            // is needed to exclude those.
            StringAssert.Contains("DM_Database_Backup", file);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-3844")]
        public void GenerateFileName_NoIncorrectProductNames()
        {
            var file = Helper.GenerateFileName();
            StringAssert.DoesNotContain("OBROVIK_Database_Backup", file);
            StringAssert.DoesNotContain("VELRITIX_Database_Backup", file);
        }
    }
}
