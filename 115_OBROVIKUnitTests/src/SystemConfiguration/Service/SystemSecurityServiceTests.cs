/*
 * Exercises SystemSecurityService built over a mocked configuration data-access interface. The
 * tests check that SetConfiguration rejects a null configuration and an unreadable PFX, and
 * inspect the message raised for a valid test certificate. They also confirm the null guards on
 * the password-policy and login-control setters and pin the default password policy values. The
 * last group reads private static fields of the service by reflection to check the default
 * certificate name and common name.
 */
using VELRITIX.UnitTests;
using System.Reflection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.Common.Security.Abstract;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using Moq;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using System.Security.Cryptography.X509Certificates;
using OBROVIK.UnitTests.Mocks;
using OBROVIK.Service.SystemConfiguration.Services;

namespace OBROVIK.UnitTests.SystemConfiguration.Service;

public class SystemSecurityServiceTests
{
    /// <summary>
    /// Moq's default loose behaviour applies: any call not set up returns a default value instead
    /// of throwing.
    /// </summary>
    private Mock<ISystemConfigurationDataAccess> dataAccess;
    private SystemSecurityService service;
    private static IEncryption encryption = EncryptWithRijndaelAlgorithm.Instance;
    /// <summary>
    /// Runs before every test, so each test gets a fresh mock and service, and nothing recorded by
    /// one test leaks into the next.
    /// </summary>
    [SetUp]
    public void SetUp()
    {
        dataAccess = new Mock<ISystemConfigurationDataAccess>();
        service = new SystemSecurityService(dataAccess.Object);
    }

    [Test]
    public void SetConfigurationTest_InvalidCertificateException()
    {
        // Two arbitrary bytes cannot be loaded as a PFX with the given password, so the call must
        // fault with InvalidCertificateException. ThrowsAsync awaits the returned task to observe
        // it.
        Assert.ThrowsAsync<InvalidCertificateException>(() => service.SetConfiguration(new SecurityConfiguration
        {
            Https = HttpsMode.Https,
            CertificatePassword = "aa",
            PfxCertificate = new byte[] { 0x73, 0x64 }
        }));
    }

    [Test]
    public async Task SetConfigurationTest_NoCertificate()
    {
        var sp = new SecurityConfiguration
        {
            Https = HttpsMode.Https,
            CertificatePassword = "aa",
            PfxCertificate = TestObjectFactory.GetValidTestCertificatePfxData()
        };

        // The assertion runs only if InvalidOperationException is thrown. A normal completion
        // passes the test, and any other exception type propagates and fails it.
        try
        {
            await service.SetConfiguration(sp);
        }
        catch (InvalidOperationException e)
        {
            // The comparison is exact, so the service must use this key as the exception message
            // with nothing added.
            ClassicAssert.AreEqual("IntroduceAValidTls12Certificate", e.Message);
        }
    }

    [Test]
    public void SetConfigurationTest_NullConfig()
    {
        // ThrowsAsync is used because SetConfiguration returns a task, and the argument check is
        // observed through that task.
        Assert.ThrowsAsync<ArgumentNullException>(() => service.SetConfiguration(null));
    }

    #region SetSecuritySetting

    #region Validate DefaultSettings

    /// <summary>
    /// Each default flag or count is checked three ways: by equality, by a constraint, and by
    /// inequality with the opposite or next value. A changed default therefore fails all three
    /// tests of its group together.
    /// </summary>
    [OBROVIKTestCaseId("OBROVIK-1816_5")]
    [Test]
    public void DefaultPasswordPolicySettings_UppercaseLetters1()
    {
        ClassicAssert.AreEqual(PasswordPolicySettings.GetDefaulSettings().UpperCaseRequired, false);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_5")]
    [Test]
    public void DefaultPasswordPolicySettings_UppercaseLetters2()
    {
        Assert.That(PasswordPolicySettings.GetDefaulSettings().UpperCaseRequired, Is.False);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_5")]
    [Test]
    public void DefaultPasswordPolicySettings_UppercaseLetters3()
    {
        ClassicAssert.AreNotEqual(PasswordPolicySettings.GetDefaulSettings().UpperCaseRequired, true);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_6")]
    [Test]
    public void DefaultPasswordPolicySettings_LowercaseLetters1()
    {
        ClassicAssert.AreEqual(PasswordPolicySettings.GetDefaulSettings().LowerCaseRequired, false);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_6")]
    [Test]
    public void DefaultPasswordPolicySettings_LowercaseLetters2()
    {
        Assert.That(PasswordPolicySettings.GetDefaulSettings().LowerCaseRequired, Is.False);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_6")]
    [Test]
    public void DefaultPasswordPolicySettings_LowercaseLetters3()
    {
        ClassicAssert.AreNotEqual(PasswordPolicySettings.GetDefaulSettings().LowerCaseRequired, true);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_7")]
    [Test]
    public void DefaultPasswordPolicySettings_Numbers1()
    {
        ClassicAssert.AreEqual(PasswordPolicySettings.GetDefaulSettings().NumberRequired, false);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_7")]
    [Test]
    public void DefaultPasswordPolicySettings_Numbers2()
    {
        Assert.That(PasswordPolicySettings.GetDefaulSettings().NumberRequired, Is.False);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_7")]
    [Test]
    public void DefaultPasswordPolicySettings_Numbers3()
    {
        ClassicAssert.AreNotEqual(PasswordPolicySettings.GetDefaulSettings().NumberRequired, true);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_8")]
    [Test]
    public void DefaultPasswordPolicySettings_Symbols1()
    {
        ClassicAssert.AreEqual(PasswordPolicySettings.GetDefaulSettings().SymbolRequired, false);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_8")]
    [Test]
    public void DefaultPasswordPolicySettings_Symbols2()
    {
        Assert.That(PasswordPolicySettings.GetDefaulSettings().SymbolRequired, Is.False);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_8")]
    [Test]
    public void DefaultPasswordPolicySettings_Symbols3()
    {
        ClassicAssert.AreNotEqual(PasswordPolicySettings.GetDefaulSettings().SymbolRequired, true);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_9")]
    [Test]
    public void DefaultPasswordPolicySettings_UppercaseQuantity1()
    {
        // The minimum counts default to 1, while their matching Required flags above default to
        // false.
        ClassicAssert.AreEqual(PasswordPolicySettings.GetDefaulSettings().MinUpperCaseNumber, 1);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_9")]
    [Test]
    public void DefaultPasswordPolicySettings_UppercaseQuantity2()
    {
        ClassicAssert.AreNotEqual(PasswordPolicySettings.GetDefaulSettings().MinUpperCaseNumber, 2);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_9")]
    [Test]
    public void DefaultPasswordPolicySettings_UppercaseQuantity3()
    {
        // Is.Positive rejects 0 and negative values, which is a looser check than the equality
        // test with 1.
        Assert.That(PasswordPolicySettings.GetDefaulSettings().MinUpperCaseNumber, Is.Positive);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_10")]
    [Test]
    public void DefaultPasswordPolicySettings_LowercaseQuantity1()
    {
        ClassicAssert.AreEqual(PasswordPolicySettings.GetDefaulSettings().MinLowerCaseNumber, 1);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_10")]
    [Test]
    public void DefaultPasswordPolicySettings_LowercaseQuantity2()
    {
        ClassicAssert.AreNotEqual(PasswordPolicySettings.GetDefaulSettings().MinLowerCaseNumber, 2);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_10")]
    [Test]
    public void DefaultPasswordPolicySettings_LowercaseQuantity3()
    {
        Assert.That(PasswordPolicySettings.GetDefaulSettings().MinLowerCaseNumber, Is.Positive);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_11")]
    [Test]
    public void DefaultPasswordPolicySettings_NumbersQuantity1()
    {
        ClassicAssert.AreEqual(PasswordPolicySettings.GetDefaulSettings().MinDigitsNumber, 1);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_11")]
    [Test]
    public void DefaultPasswordPolicySettings_NumbersQuantity2()
    {
        ClassicAssert.AreNotEqual(PasswordPolicySettings.GetDefaulSettings().MinDigitsNumber, 2);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_11")]
    [Test]
    public void DefaultPasswordPolicySettings_NumbersQuantity3()
    {
        Assert.That(PasswordPolicySettings.GetDefaulSettings().MinDigitsNumber, Is.Positive);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_12")]
    [Test]
    public void DefaultPasswordPolicySettings_SymbolsQuantity1()
    {
        ClassicAssert.AreEqual(PasswordPolicySettings.GetDefaulSettings().MinSymbolsNumber, 1);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_12")]
    [Test]
    public void DefaultPasswordPolicySettings_SymbolsQuantity2()
    {
        ClassicAssert.AreNotEqual(PasswordPolicySettings.GetDefaulSettings().MinSymbolsNumber, 2);
    }

    [OBROVIKTestCaseId("OBROVIK-1816_12")]
    [Test]
    public void DefaultPasswordPolicySettings_SymbolsQuantity3()
    {
        Assert.That(PasswordPolicySettings.GetDefaulSettings().MinSymbolsNumber, Is.Positive);
    }
    #endregion

    #region SetPasswordPolicySettings
    [Test]
    public void SetPasswordPolicySettings_EmptyPasswordPolicySettings_ExceptionOccurred()
    {
        // Assert.Throws needs the exception to be raised during the call itself, not stored in a
        // returned task.
        Assert.Throws<ArgumentNullException>(() =>
            service.SetPasswordPolicySettings(null));
    }
    #endregion

    #region SetLoginControlSettings
    [Test]
    public void SetLoginControlSettings_EmptyLoginControlSettings_ExceptionOccurred()
    {
        // Both arguments are null, so this test does not show which of them triggers the
        // ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() =>
            service.SetLoginControlSettings(null,null));
    }
    #endregion
    #endregion
    #region Default certificate name (OBROVIK-3838)

    [Test]
    [OBROVIKTestCaseId("OBROVIK-3838")]
    public void DefaultCertificateName_NewProductName()
    {
        // Reads a private static field by name, passing null as the target because the field is
        // static. If the field is renamed, GetField returns null and the chained GetValue throws
        // NullReferenceException instead of failing with an assertion message.
        var certName = (string)service.GetType()
            .GetField("_defaultCertificateName", BindingFlags.NonPublic | BindingFlags.Static)
            .GetValue(null);
        // This is a substring check, so extra text around the expected name in the certificate
        // name still passes.
        StringAssert.Contains("JALROVIK Device Manager", certName);
    }

    [Test]
    [OBROVIKTestCaseId("OBROVIK-3838")]
    public void DefaultCertificateName_NoOldProductName()
    {
        var certName = (string)service.GetType()
            .GetField("_defaultCertificateName", BindingFlags.NonPublic | BindingFlags.Static)
            .GetValue(null);
        // Fails if the excluded product string appears anywhere in the name, even alongside the
        // expected one.
        StringAssert.DoesNotContain("Net Device Manager", certName);
    }

    [Test]
    [OBROVIKTestCaseId("OBROVIK-3838")]
    public void CertificateCommonName_IsLocalhost()
    {
        var commonName = (string)service.GetType()
            .GetField("_certificateCommonName", BindingFlags.NonPublic | BindingFlags.Static)
            .GetValue(null);
        // Exact match: the common name must be "localhost" with no change of case or added suffix.
        ClassicAssert.AreEqual("localhost", commonName);
    }

    #endregion
}
