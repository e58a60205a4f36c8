/*
 * Tests the input guards of the automatic configuration service, built in SetUp over loose mocks
 * of a logger, the registry client and the task manager client. Each test passes a null, empty or
 * wrongly named file, or a null model, and expects null back rather than an exception.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Manager.AutomaticConfiguration.Service;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using Moq;
using OBROVIK.Utility.Communication.Clients.Abstract;
using NUnit.Framework;
using System.IO;
using NUnit.Framework.Legacy;

namespace VELRITIX.UnitTests.AutomaticConfiguration.Services
{
    [TestFixture]
    public class AutomaticConfigurationServiceTest
    {
        #region Fields

        private IAutomaticConfigurationService _target;

        #endregion Fields

        #region Methods

        [SetUp]
        public void Setup()
        {
            var loggerMock = new Mock<ILogger<AutomaticConfigurationService>>();
            var registryClientMock = new Mock<IRegistryClient>();
            var taskManagerClientMock = new Mock<ITaskManagerClient>();


            _target = new AutomaticConfigurationService(loggerMock.Object, registryClientMock.Object, taskManagerClientMock.Object);
        }

        [Test]
        public void LoadFromFile_NullFile()
        {
            // It.IsAny outside a setup evaluates to null here, so the id array and string
            // arguments of each LoadFromFile call in this fixture are null.
            ClassicAssert.IsNull(
_target.LoadFromFile(null, It.IsAny<string[]>(), It.IsAny<string>()));
        }

        [Test]
        public void LoadFromFile_EmptyFile()
        {
            var file = new FormFile(
    new MemoryStream(),    // stream with 0 bytes
    0,                     // offset
    0,                     // length
    "test",                // name
    "testFile"             // fileName
);
            ClassicAssert.IsNull(
                            _target.LoadFromFile(file, It.IsAny<string[]>(), It.IsAny<string>()));
        }

        [Test]
        public void LoadFormFile_InvalidExtension()
        {
            // The uploaded file is also zero bytes long, so a null result is expected whichever of
            // the length or the .exe extension is rejected first.
            var file = new FormFile(
                    new MemoryStream(),    // empty file
                    0,
                    0,
                    "test",
                    "test.exe"             // invalid extension
                );
            ClassicAssert.IsNull(
                            _target.LoadFromFile(file, It.IsAny<string[]>(), It.IsAny<string>()));
        }

        [Test]
        public void SaveToFile_NullModel()
        {
            // Saving with a null model, an empty device id array and a null third argument must
            // return null.
            ClassicAssert.IsNull(_target.SaveToFile(null, new string[] { }, null));
        }
        #endregion Methods
    }
}
