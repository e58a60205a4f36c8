/*
 * Decides whether licensed features are active by verifying an RSA signature, held as a base64
 * activation key, over the licensee's company, PIN, email, feature and product details. Each
 * public method asks the feature state provider for the licensable Feature values and turns them
 * into display names through _featureNameMap, falling back to the enum name; a feature counts only
 * when its name matches one of these. Checks that find a stored record no longer verifying or no
 * longer offered deactivate it, so reads can also write. Successful activation stores records,
 * then raises a system notification and an audit event.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using VELRITIX.Utility.DomainModel.LicenseActivation;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace OBROVIK.Utility.LicensedFeatureSupport
{
    public class LicensedFeatureSupport : ILicensedFeatureSupport
    {
        private ILicenseFeatureDataAccess _licenseFeatureDataAccess;
        /// <summary>
        /// Supplies the Feature values that may be licensed, queried again on each check rather
        /// than cached.
        /// </summary>
        private IFeatureStateProvider _featureManager;
        /// <summary>
        /// RSA public key in the XML form that isValidLicense parses; it holds only Modulus and
        /// Exponent, so it can verify signatures but not make them.
        /// </summary>
        private readonly string _publicKey = "<RSAKeyValue><Modulus>tepYv5hLyq8aEkQFapaN3HgKwd6arQowQgvhYQm13FwDegQBHMPJEIBp0kR1OZIs8ebOgYiu3tkBwjvOoTxOqawvG7Hd9YpNgFxeArgDLTWyg72IZpvjrNdZSETIXgbGQSoA4Ec5GiBWCrzf+inYtYNjZWrU8pFiPxJJB+zUT2E=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Display names by Feature; these names, not enum names, are what stored records,
        /// activation requests and signatures use for mapped features. A feature absent here is
        /// known by its enum name.
        /// </summary>
        private Dictionary<Feature, string> _featureNameMap = new Dictionary<Feature, string>()
        {
            { Feature.SCEP,"SCEP Manager" }
        };

        private Dictionary<Feature, string> _featureEmailNameMap = new Dictionary<Feature, string>()
        {
            { Feature.SCEP,"str_lbl_SCEP_NewFeature_NotificationSubject" }
        };

        /// <summary>
        /// Notification title and message keys per Feature, used after a successful activation; the
        /// company name travels as the message argument and absent features fall back to the enum
        /// name.
        /// </summary>
        private Dictionary<Feature, string> _featureEmailTextMap = new Dictionary<Feature, string>()
        {
            { Feature.SCEP,"str_lbl_SCEP_NewFeature_NotificationMessage" }
        };


        /// <summary>
        /// Both dependencies are required; a null one raises ArgumentNullException whose parameter
        /// name is the interface name, not the argument name.
        /// </summary>
        public LicensedFeatureSupport(ILicenseFeatureDataAccess dataAccess, IFeatureStateProvider featureManager)
        {
            if (dataAccess == null)
            {
                throw new ArgumentNullException(nameof(ILicenseFeatureDataAccess));
            }

            if (featureManager == null)
            {
                throw new ArgumentNullException(nameof(IFeatureStateProvider));
            }

            _licenseFeatureDataAccess = dataAccess;
            _featureManager = featureManager;
        }

        /// <summary>
        /// Enum entry point: only features listed in _featureNameMap can be active, and the real
        /// work is done by the string overload using the display name.
        /// </summary>
        public FeatureActivationInfo isFeatureActivated(Feature featureName)
        {
            try
            {
                // An unmapped feature is reported inactive under its enum name without touching
                // the data store.
                if (!_featureNameMap.ContainsKey(featureName))
                {
                    return new FeatureActivationInfo()
                    {
                        FeatureName = featureName.ToString(),
                        isActivated = false
                    };
                }

                // For example Feature.SCEP is checked as "SCEP Manager", which may also deactivate
                // its stored record.
                return isFeatureActivated(_featureNameMap[featureName]);
            }
            catch (Exception)
            {
                // An exception from the string overload is reported as not activated rather than
                // passed on.
                return new FeatureActivationInfo()
                {
                    FeatureName = _featureNameMap[featureName],
                    isActivated = false
                };
            }
        }

        /// <summary>
        /// Finds which licensable feature a set of license details was signed for, without storing
        /// anything.
        /// </summary>
        public LicenseValidationResponse ValidateLicense(LicenseFeatureValidationRequest licenseFeatureValidationRequest)
        {
            var licensedFeatures = _featureManager.GetAllLicenseFeatures().ToList();
            List<OBROVIKLicensedFeatures> obrovikLicensedFeatures = new List<OBROVIKLicensedFeatures>();

            foreach (var licensedFeature in licensedFeatures)
            {
                OBROVIKLicensedFeatures obrovikFeatures = new OBROVIKLicensedFeatures();
                obrovikFeatures.Feature = licensedFeature.ToString();
                if (_featureNameMap.ContainsKey(licensedFeature))
                {
                    obrovikFeatures.FeatureName = _featureNameMap[licensedFeature];
                }
                else
                {
                    obrovikFeatures.FeatureName = licensedFeature.ToString();
                }

                obrovikLicensedFeatures.Add(obrovikFeatures);
            }

            // Tries each licensable display name in provider order and returns the first whose
            // signature verifies against the request's company, PIN, key, email and product.
            foreach (var obrovikFeature in obrovikLicensedFeatures)
            {
                if (isValidLicense(licenseFeatureValidationRequest.CompanyName, licenseFeatureValidationRequest.PIN, licenseFeatureValidationRequest.ActivationKey, licenseFeatureValidationRequest.EmailAddress, obrovikFeature.FeatureName, licenseFeatureValidationRequest.ProductName))
                {
                    return new LicenseValidationResponse() { FeatureName = obrovikFeature.FeatureName };
                }
            }

            // No feature matched; a null FeatureName is the only failure signal this method gives.
            return new LicenseValidationResponse() { FeatureName = null };
        }

        /// <summary>
        /// Checks one stored activation by display name and deactivates records that no longer
        /// hold, so callers should expect a write on a read.
        /// </summary>
        public FeatureActivationInfo isFeatureActivated(string featureName)
        {
            var licensedFeatures = _featureManager.GetAllLicenseFeatures().ToList();
            List<OBROVIKLicensedFeatures> obrovikLicensedFeatures = new List<OBROVIKLicensedFeatures>();

            foreach (var licensedFeature in licensedFeatures)
            {
                OBROVIKLicensedFeatures obrovikFeatures = new OBROVIKLicensedFeatures();
                obrovikFeatures.Feature = licensedFeature.ToString();
                if (_featureNameMap.ContainsKey(licensedFeature))
                {
                    obrovikFeatures.FeatureName = _featureNameMap[licensedFeature];
                }
                else
                {
                    obrovikFeatures.FeatureName = licensedFeature.ToString();
                }

                obrovikLicensedFeatures.Add(obrovikFeatures);
            }

            // featureName must be the display name, since it keys the stored record and is part of
            // the signed data.
            var featureInformation = _licenseFeatureDataAccess.GetSpecificLicensedFeatureInfo(featureName);
            // A missing or incomplete record means inactive with no deactivation. ProductName is
            // not required here; if it is null the later signature check returns false and the
            // record is deactivated.
            if (featureInformation == null ||
               string.IsNullOrEmpty(featureInformation.FeatureName) ||
               string.IsNullOrEmpty(featureInformation.ActivationKey) ||
               string.IsNullOrEmpty(featureInformation.PIN) ||
               string.IsNullOrEmpty(featureInformation.CompanyName) ||
               string.IsNullOrEmpty(featureInformation.EmailAddress))
            {
                return new FeatureActivationInfo()
                {
                    FeatureName = featureName,
                    isActivated = false
                };
            }

            var doesFeatureExist = obrovikLicensedFeatures.Any(e => e.FeatureName == featureInformation.FeatureName);

            if (!doesFeatureExist)
            {
                // A feature the provider no longer offers loses its stored activation even if its
                // key is valid.
                _licenseFeatureDataAccess.DeactivateLicensedFeature(featureInformation.FeatureName);
                return new FeatureActivationInfo()
                {
                    FeatureName = featureName,
                    isActivated = false
                };
            }

            // The signature covers the argument name together with the stored licensee details and
            // key.
            if (isValidLicense(featureInformation.CompanyName, featureInformation.PIN, featureInformation.ActivationKey, featureInformation.EmailAddress, featureName, featureInformation.ProductName))
            {
                return new FeatureActivationInfo()
                {
                    FeatureName = featureName,
                    isActivated = true
                };
            }
            else
            {
                _licenseFeatureDataAccess.DeactivateLicensedFeature(featureName);
                return new FeatureActivationInfo()
                {
                    FeatureName = featureName,
                    isActivated = false
                };
            }
        }

        /// <summary>
        /// Activates each requested feature that is not already active, is offered by the provider
        /// and has a verifying key, then notifies and audits each stored activation.
        /// </summary>
        public bool ActivateFeature(LicenseFeatureActivationRequest licenseFeatureActivationRequest, string user)
        {
            // Resolved from the IoC container on each call rather than injected.
            INotificationDataAccess notificationDataAccess = IoC.Instance().Get<INotificationDataAccess>();
            // Stays -1 if no activation reaches the data store, so the method then returns false.
            int result = -1;
            var licensedFeatures = _featureManager.GetAllLicenseFeatures().ToList();
            List<OBROVIKLicensedFeatures> obrovikLicensedFeatures = new List<OBROVIKLicensedFeatures>();

            foreach (var licensedFeature in licensedFeatures)
            {
                OBROVIKLicensedFeatures obrovikFeatures = new OBROVIKLicensedFeatures();
                obrovikFeatures.Feature = licensedFeature.ToString();
                if (_featureNameMap.ContainsKey(licensedFeature))
                {
                    obrovikFeatures.FeatureName = _featureNameMap[licensedFeature];
                }
                else
                {
                    obrovikFeatures.FeatureName = licensedFeature.ToString();
                }

                obrovikLicensedFeatures.Add(obrovikFeatures);
            }

            foreach (var licenseFeatureActivation in licenseFeatureActivationRequest.LicenseFeatureActivation)
            {

                // This check can itself deactivate a stale stored record before the new details
                // are tried.
                if (!isFeatureActivated(licenseFeatureActivation.FeatureName).isActivated)
                {
                    // The requested FeatureName must be a display name such as "SCEP Manager"; an
                    // enum name for a mapped feature never matches.
                    var doesFeatureExist = obrovikLicensedFeatures.Any(e => e.FeatureName == licenseFeatureActivation.FeatureName);

                    if (doesFeatureExist)
                    {
                        // Requests failing any of these checks are skipped silently and leave
                        // result unchanged.
                        if (isValidLicense(licenseFeatureActivation.CompanyName, licenseFeatureActivation.PIN, licenseFeatureActivation.ActivationKey, licenseFeatureActivation.EmailAddress, licenseFeatureActivation.FeatureName,licenseFeatureActivation.ProductName))
                        {
                            // Only a positive count from the data store counts as success and
                            // triggers the notification and audit entry.
                            result = _licenseFeatureDataAccess.ActivateFeatures(licenseFeatureActivation);

                            if (result > 0)
                            {
                                // Cannot be null here, because doesFeatureExist already found a
                                // matching entry.
                                var installedFeature = (obrovikLicensedFeatures.Where(e => e.FeatureName == licenseFeatureActivation.FeatureName)).FirstOrDefault();
                                // Feature holds the enum's ToString text, so parsing it back
                                // yields the original Feature value used as the map key.
                                var feature = (Feature)Enum.Parse(typeof(Feature), installedFeature.Feature);
                                notificationDataAccess.AddNotification(new SystemNotification()
                                {
                                    EventType = NotificationSystemType.LicenseStatusUpdate,
                                    Importance = NotificationImportance.System,
                                    Title = _featureEmailNameMap.ContainsKey(feature) ? _featureEmailNameMap[feature] : feature.ToString(),
                                    Message = _featureEmailTextMap.ContainsKey(feature) ? _featureEmailTextMap[feature] : feature.ToString(),
                                    MessageArgs = new MessageArg[]
                                    {
                                        new MessageArg()
                                        {
                                            Value = licenseFeatureActivation.CompanyName
                                        }
                                    }
                                });

                                // The audit entry records the acting user, the feature's display
                                // name and the licensee company.
                                IoC.Instance().Get<IAuditLogManager>().WriteEvent(user, AuditEventType.FeatureAdded, AuditOutcome.Success, _featureNameMap.ContainsKey(feature) ? _featureNameMap[feature] : feature.ToString() ,licenseFeatureActivation.CompanyName);
                            }
                        }
                    }
                }
            }

            // Reflects only the last data store call: if the first request activates (1) and a
            // later one returns 0, the result is false although the first activation is stored.
            return result > 0;
        }

        /// <summary>
        /// Lists every licensable feature with its activation state and deactivates stored records
        /// whose keys no longer verify.
        /// </summary>
        public GetAllLicensedFeaturesInfo GetFeatureActivationInformation()
        {
            var licensedFeatures = _featureManager.GetAllLicenseFeatures().ToList();
            List<OBROVIKLicensedFeatures> obrovikLicensedFeatures = new List<OBROVIKLicensedFeatures>();

            foreach (var licensedFeature in licensedFeatures)
            {
                OBROVIKLicensedFeatures obrovikFeatures = new OBROVIKLicensedFeatures();
                obrovikFeatures.Feature = licensedFeature.ToString();
                if (_featureNameMap.ContainsKey(licensedFeature))
                {
                    obrovikFeatures.FeatureName = _featureNameMap[licensedFeature];
                }
                else
                {
                    obrovikFeatures.FeatureName = licensedFeature.ToString();
                }

                obrovikLicensedFeatures.Add(obrovikFeatures);
            }

            int numberLicensedFeaturesForActivation = obrovikLicensedFeatures.Count;
            var getAllLicensedFeaturesInfo = new GetAllLicensedFeaturesInfo();
            getAllLicensedFeaturesInfo.numberLicensedFeaturesForActivation = numberLicensedFeaturesForActivation;
            getAllLicensedFeaturesInfo.featureActivationInfo = new List<FeatureActivationInfo>();
            var installedLicensedFeatures = _licenseFeatureDataAccess.GetAllLicensedFeaturesInfo();

            foreach (var obrovikFeature in obrovikLicensedFeatures)
            {
                // Matches stored records to offered features by display name; the first match wins
                // if several share a name.
                var installedFeature = (from installedLicensedFeature in installedLicensedFeatures.ToList()
                                        where installedLicensedFeature.FeatureName == obrovikFeature.FeatureName
                                        select installedLicensedFeature).FirstOrDefault();

                // No usable record: the entry is added with isActivated left at its default.
                if (installedFeature == null || string.IsNullOrEmpty(installedFeature.FeatureName))
                {
                    getAllLicensedFeaturesInfo.featureActivationInfo.Add(new FeatureActivationInfo()
                    {
                        FeatureName = obrovikFeature.FeatureName,
                    });

                    continue;
                }

                if (isValidLicense(installedFeature.CompanyName, installedFeature.PIN, installedFeature.ActivationKey, installedFeature.EmailAddress, installedFeature.FeatureName, installedFeature.ProductName))
                {
                    getAllLicensedFeaturesInfo.featureActivationInfo.Add(new FeatureActivationInfo()
                    {
                        FeatureName = obrovikFeature.FeatureName,
                        isActivated = true
                    });
                }
                else
                {
                    // Invalid records are deactivated during the listing, as in the string
                    // overload of isFeatureActivated.
                    _licenseFeatureDataAccess.DeactivateLicensedFeature(installedFeature.FeatureName);
                    getAllLicensedFeaturesInfo.featureActivationInfo.Add(new FeatureActivationInfo()
                    {
                        FeatureName = obrovikFeature.FeatureName,
                        isActivated = false
                    });
                }
            }

            return getAllLicensedFeaturesInfo;
        }

        /// <summary>
        /// Verifies activationKey as a base64 RSA PKCS#1 v1.5 signature over a SHA-1 hash of the
        /// normalized license details; returns false instead of throwing on any error, including a
        /// null argument, bad base64 or a malformed key.
        /// </summary>
        private bool isValidLicense(string companyName, string pin, string activationKey, string emailAddress, string featureName, string productName)
        {
            bool isValid = false;
            try
            {
                System.Security.Cryptography.RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider();

                System.Security.Cryptography.RSAParameters rsaKeyInfo = new RSAParameters();
                var publicKeyInformation = new XmlDocument();
                publicKeyInformation.LoadXml(_publicKey);
                // The key XML must have RSAKeyValue as its root; other roots throw, which the
                // catch turns into false.
                if (publicKeyInformation.DocumentElement.Name.Equals("RSAKeyValue"))
                {
                    foreach (XmlNode node in publicKeyInformation.DocumentElement.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            // Each known element is base64-decoded into the matching RSAParameters
                            // field; empty elements leave it null and unknown elements are
                            // ignored.
                            case "Modulus": rsaKeyInfo.Modulus = (string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText)); break;
                            case "Exponent": rsaKeyInfo.Exponent = (string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText)); break;
                            case "P": rsaKeyInfo.P = (string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText)); break;
                            case "Q": rsaKeyInfo.Q = (string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText)); break;
                            case "DP": rsaKeyInfo.DP = (string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText)); break;
                            case "DQ": rsaKeyInfo.DQ = (string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText)); break;
                            case "InverseQ": rsaKeyInfo.InverseQ = (string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText)); break;
                            case "D": rsaKeyInfo.D = (string.IsNullOrEmpty(node.InnerText) ? null : Convert.FromBase64String(node.InnerText)); break;
                        }
                    }
                }
                else
                {
                    throw new Exception("Invalid XML RSA key.");
                }
                rsaCryptoServiceProvider.ImportParameters(rsaKeyInfo);

                RSAPKCS1SignatureDeformatter rsaDeformatter = new RSAPKCS1SignatureDeformatter(rsaCryptoServiceProvider);

                // The hash passed to VerifySignature must come from the same algorithm named here,
                // SHA-1.
                rsaDeformatter.SetHashAlgorithm("SHA1");
                SHA1Managed hash = new SHA1Managed();

                // Fields are lowercased and trimmed so that, for example, " Acme Ltd " and "acme
                // ltd" produce the same signed data.
                var licenseSignature = new LicenseSignatureModel()
                {
                    companyName = companyName.ToLower().Trim(),
                    feature = featureName.ToLower().Trim(),
                    pin = pin.ToLower().Trim(),
                    email = emailAddress.ToLower().Trim(),
                    productName = productName.ToLower().Trim()
                };

                // The signed bytes depend on this JSON text, so renaming or reordering
                // LicenseSignatureModel properties, or changing the normalization, makes existing
                // activation keys fail.
                var serailiseLicenseSignature = Newtonsoft.Json.JsonConvert.SerializeObject(licenseSignature);
                // UnicodeEncoding gives UTF-16 little-endian bytes, and GetBytes adds no byte
                // order mark.
                byte[] unencryptedOb = new UnicodeEncoding().GetBytes(serailiseLicenseSignature);
                byte[] encryptedOb = hash.ComputeHash(unencryptedOb);

                // activationKey must be base64 text; a FormatException from decoding it lands in
                // the catch and yields false.
                isValid = rsaDeformatter.VerifySignature(encryptedOb, Convert.FromBase64String(activationKey));
                return isValid;
            }
            catch (Exception)
            {

            }
            return isValid;
        }
    }

    /// <summary>
    /// Shape of the data covered by an activation key; its property names appear in the serialized
    /// JSON exactly as written.
    /// </summary>
    public class LicenseSignatureModel
    {
        public string email { get; set; }
        public string companyName { get; set; }
        public string pin { get; set; }
        public string feature { get; set; }
        public string productName { get; set; }
    }
}
