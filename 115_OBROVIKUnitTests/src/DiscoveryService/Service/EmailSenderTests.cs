/*
 * Checks that EmailSender.GetBody puts the configured SMTP signature into the message text and
 * returns a non-empty body. SetUp hands a mocked dependency-injection container to IoC and makes
 * it return a mocked logger, then creates fresh sender instances, so each test starts from new
 * objects. Each test builds an EmailModel and SmtpServerSettings, calls GetBody through the
 * EmailSenderPrixy subclass, and asserts on the Text of the returned TextPart.
 */
using VELRITIX.UnitTests;
using Microsoft.Extensions.Logging;
using Moq;
using MimeKit;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.UnitTests.DiscoveryService.Service
{
    [TestFixture]
    public class EmailSenderTests
    {
        private IEmailSender _emailSender;
        private EmailSenderPrixy _prixy;

        [SetUp]
        public void SetUp()
        {
            // Setup IoC to support call to ILogger<EmailSender>
            var mockDI = new Mock<IDependencyInjection>();
            IoC.CreateIoC(mockDI.Object);
            // This setup is attached after CreateIoC has received mockDI.Object and still takes
            // effect, because Moq setups apply to that same mock instance; it only has to run
            // before anything resolves the logger.
            mockDI.Setup(o => o.Get<ILogger<EmailSender>>()).Returns(new Mock<ILogger<EmailSender>>().Object);

            _emailSender = new EmailSender();
            _prixy = new EmailSenderPrixy();
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-3839")]
        public void GetBody_SignatureWorksPlainText()
        {
            var email = new EmailModel { Body = "Some e-mail body text", IsBodyHtml = false };
            var smtpServerSettings = new SmtpServerSettings { Signature = "JALROVIK Device Manager" };

            var body = _prixy.GetBody(email, smtpServerSettings);

            StringAssert.Contains("JALROVIK Device Manager", body.Text);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-3839")]
        public void GetBody_SignatureWorksHtml()
        {
            var email = new EmailModel { Body = "<br/><div>Some e-mail body text</div>", IsBodyHtml = false };
            var smtpServerSettings = new SmtpServerSettings { Signature = "JALROVIK Device Manager" };

            var body = _prixy.GetBody(email, smtpServerSettings);
            
            StringAssert.Contains("JALROVIK Device Manager", body.Text);
        }

        [Test]
        [OBROVIKTestCaseId("OBROVIK-3839")]
        public void GetBody_BodyIsNotEmpty()
        {
            var email = new EmailModel { Body = "Some e-mail body text", IsBodyHtml = false };
            var smtpServerSettings = new SmtpServerSettings { Signature = "JALROVIK Device Manager" };

            var body = _prixy.GetBody(email, smtpServerSettings);

            ClassicAssert.AreNotEqual("", body.Text);
        }

        /// <summary>
        /// Derives from EmailSender only so the tests can reach its GetBody. The new method adds no
        /// behaviour and forwards straight to the base implementation.
        /// </summary>
        public class EmailSenderPrixy : EmailSender
        {
            public new TextPart GetBody(EmailModel email, SmtpServerSettings smtpServerSettings)
            {
                return base.GetBody(email, smtpServerSettings);
            }
        }
    }
}
