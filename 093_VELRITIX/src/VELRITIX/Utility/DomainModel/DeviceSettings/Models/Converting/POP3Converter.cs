/*
 * Translates the email POP3 account settings between the device-side model (arrays of POP3User or
 * POP3CertificateAutoVerification objects) and the UI-side DeviceSettingsValues dictionaries.
 * MsteToUi and CombineMste go from the device side to the UI, and UiToMste goes back. Each
 * direction produces one nested dictionary per account, for exactly three accounts. Outer keys
 * come from ComplexId and inner field keys from ElementId, so both directions must use the same
 * numeric ids. Several fields are renamed on the way out (ON/OFF casing, SHA2 labels, revocation
 * labels, verification levels), and CreatePOP3User reverses those renamings on the way back.
 */
using OBROVIK.Utility.Common.Log;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Types;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;

/// <summary>
/// Converter for the POP3 account group. It reports failures by logging a warning and returning
/// null rather than throwing.
/// </summary>
public class POP3Converter : ConverterInfo
{
    /// <summary>
    /// Stored from the constructor; a null argument becomes 0.
    /// </summary>
    private int _propertyId;
    private static readonly ILogger<POP3Converter> _logger = OBROVIK.Utility.Common.Log.Logger.Create<POP3Converter>();
    /// <summary>
    /// Certificate verification levels as the device encodes them. ConvertList expands each level
    /// into a cumulative list of checks, and ConvertValue maps the list length back to a level.
    /// </summary>
    private const string none = "LEVEL_0";
    private const string level1 = "LEVEL_1";
    private const string level2 = "LEVEL_2";
    private const string level3 = "LEVEL_3";
    private const string level4 = "LEVEL_4";
    /// <summary>
    /// UI labels for the individual certificate checks, added in this order by ConvertList.
    /// </summary>
    private const string validityPeriod = "Validity period";
    private const string serverIdentity = "Server identity";
    private const string chain = "Chain";
    private const string revocation = "Revocation";
    /// <summary>
    /// SHA2 is the device name and SHA2Json the UI label; ConvertHashString and ConvertHashToList
    /// swap one for the other.
    /// </summary>
    private const string SHA1 = "SHA1";
    private const string SHA2 = "SHA2";
    private const string SHA2Json = "SHA2(256/384)";
    /// <summary>
    /// Revocation mode as the device stores it and as the UI shows it.
    /// </summary>
    private const string OCSR_CRL_SelectedValue = "OCSR_CRL";
    private const string OCSRAndCRLUiValue = "CRL & OCSP";

    public POP3Converter(MsteValueType mste = MsteValueType.OnlyMste, int? propertyId = 0)
    {
        Mste = mste;
        _propertyId = propertyId.GetValueOrDefault();
    }

    /// <summary>
    /// Picks the element type by content. If any element is a POP3CertificateAutoVerification,
    /// every element is cast to that type and only the three certificate fields are produced per
    /// account. Otherwise every element is cast to POP3User and all account fields are produced.
    /// The result maps ComplexId(10134, n) to account n's dictionary, e.g. 10134001 for the first
    /// account. A non-enumerable input logs and returns null.
    /// </summary>
    public override object? MsteToUi(object? msteValue, byte spType)
    {
        if (msteValue is IEnumerable enumerable)
        {
            // Mixed arrays are not supported: the Cast calls throw if any element is not of the
            // chosen type.
            if (!enumerable.OfType<POP3CertificateAutoVerification>().Any())
            {
                if (msteValue is IEnumerable enumerableval)
                {
                    if (enumerableval.Cast<POP3User>().ToList() is not { } pop3UsersList)
                    {
                        _logger.LogWarning("MsteToUI(): Received value is not an array of POP3 User elements");
                        return null;
                    }
                    // Accounts are read by position 0, 1 and 2, so the list must hold at least
                    // three entries, and a null entry yields a null inner dictionary for that
                    // account.
                    var pop3UserAccountOneValues = CreatePOP3UserSettingsValues(pop3UsersList[0], 1);
                    var pop3UserAccountTwoValues = CreatePOP3UserSettingsValues(pop3UsersList[1], 2);
                    var pop3UserAccountThreeValues = CreatePOP3UserSettingsValues(pop3UsersList[2], 3);
                    DeviceSettingsValues settingsValues = new DeviceSettingsValues
                        {
                            { ComplexId(10134, 1), pop3UserAccountOneValues},
                            { ComplexId(10134, 2), pop3UserAccountTwoValues},
                            { ComplexId(10134, 3), pop3UserAccountThreeValues}
                        };
                    return settingsValues;
                }
                else
                {
                    _logger.LogWarning("MsteToUI(): Received value is not an array of POP3 User elements");
                    return null;
                }
            }
            else
            {
                if (msteValue is IEnumerable enumerableval)
                {
                    if (enumerableval.Cast<POP3CertificateAutoVerification>().ToList() is not { } pop3CertificateList)
                    {
                        _logger.LogWarning("MsteToUI(): Received value is not an array of POP3 Ceritificate elements");
                        return null;
                    }
                    var pop3UserAccountOneValues = CreatePOP3UserSettingsValues(pop3CertificateList[0], 1);
                    var pop3UserAccountTwoValues = CreatePOP3UserSettingsValues(pop3CertificateList[1], 2);
                    var pop3UserAccountThreeValues = CreatePOP3UserSettingsValues(pop3CertificateList[2], 3);
                    DeviceSettingsValues settingsValues = new DeviceSettingsValues
                    {
                        { ComplexId(10134, 1), pop3UserAccountOneValues},
                        { ComplexId(10134, 2), pop3UserAccountTwoValues},
                        { ComplexId(10134, 3), pop3UserAccountThreeValues}
                    };
                    return settingsValues;
                }
                else
                {
                    _logger.LogWarning("MsteToUI(): Received value is not an array of POP3 Ceritificate elements");
                    return null;
                }
            }
        }
        _logger.LogWarning("MsteToUI(): Received value is not an array of POP3 User or POP3 Certificate elements");
        return null;
    }

    /// <summary>
    /// Reverse of MsteToUi. The input is taken as JSON text (via ToString) for a
    /// DeviceSettingsValues. Each of the three account entries is turned back into a POP3User, and
    /// the result is an object array of the three users in account order. Any missing or malformed
    /// part logs a warning and returns null instead of a partial array.
    /// </summary>
    public override object? UiToMste(object? uiValue)
    {
        try
        {
            // Any deserialization exception is swallowed here and reported only as a warning with
            // a null result.
            uiValue = JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue.ToString());
        }
        catch
        {
            _logger.LogWarning("UiToMste(); uiValue is not valid");
            return null;
        }
        if (uiValue is not DeviceSettingsValues settingsValues)
        {
            _logger.LogWarning("UiToMste(): Received value is not a complex property");
            return null;
        }
        // Outer keys: group 10134 times 1000 plus the account number, i.e. 10134001, 10134002 and
        // 10134003.
        int userOne = ComplexId(10134, 1);
        int userTwo = ComplexId(10134, 2);
        int userThree = ComplexId(10134, 3);
        // All three accounts must be present; a single missing one rejects the whole value.
        if (!settingsValues.ContainsKey(userOne) || !settingsValues.ContainsKey(userTwo) || !settingsValues.ContainsKey(userThree))
        {
            _logger.LogWarning("UiToMste():  Received value doesn't contain POP3User property");
            return null;
        }
        // Each account value must itself be a nested DeviceSettingsValues, since CreatePOP3User
        // reads field keys from it.
        if (settingsValues[userOne] is not DeviceSettingsValues userOnePropValues || settingsValues[userTwo] is not DeviceSettingsValues userTwoPropValues || settingsValues[userThree] is not DeviceSettingsValues userThreePropValues)
        {
            _logger.LogWarning("UiToMste(): Received value is not a complex property");
            return null;
        }
        POP3User? pop3UserAccountOne = CreatePOP3User(userOnePropValues, 1);
        POP3User? pop3UserAccountTwo = CreatePOP3User(userTwoPropValues, 2);
        POP3User? pop3UserAccountThree = CreatePOP3User(userThreePropValues, 3);
        if (pop3UserAccountOne is null || pop3UserAccountTwo is null || pop3UserAccountThree is null)
        {
            _logger.LogWarning("UiToMste(): Unable to create pop3 user object");
            return null;
        }

        // Array order is account order, matching the positional reads in MsteToUi and CombineMste.
        return new object[] { pop3UserAccountOne, pop3UserAccountTwo, pop3UserAccountThree };
    }

    /// <summary>
    /// Merges two device arrays into one UI value. For each of the three accounts, the general POP3
    /// fields come from pop3UserValue and the three certificate fields from pop3CertValue at the
    /// same index. Both arrays are cast to POP3User, so the certificate array must contain POP3User
    /// elements. Warnings reuse the MsteToUI() prefix.
    /// </summary>
    public object? CombineMste(object? pop3UserValue, object? pop3CertValue)
    {
        if (pop3UserValue is not IEnumerable enumeratePop3User || enumeratePop3User.Cast<POP3User>().ToList() is not { } pop3UserList)
        {
            _logger.LogWarning("MsteToUI(): Received value is not an array of POP3 User elements");
            return null;
        }
        if (pop3CertValue is IEnumerable enumeratePop3Cert)
        {
            if (enumeratePop3Cert.Cast<POP3User>().ToList() is not { } pop3CertList)
            {
                _logger.LogWarning("MsteToUI(): Received value is not an array of POP3 User elements");
                return null;
            }
            // Index n of both lists is paired into account n+1, so both lists need at least three
            // entries.
            var pop3UserAccountOneValues = CreatePOP3UserSettingsValues(pop3UserList[0], pop3CertList[0], 1);
            var pop3UserAccountTwoValues = CreatePOP3UserSettingsValues(pop3UserList[1], pop3CertList[1], 2);
            var pop3UserAccountThreeValues = CreatePOP3UserSettingsValues(pop3UserList[2], pop3CertList[2], 3);
            DeviceSettingsValues settingsValues = new DeviceSettingsValues
                    {
                        { ComplexId(10134, 1), pop3UserAccountOneValues},
                        { ComplexId(10134, 2), pop3UserAccountTwoValues},
                        { ComplexId(10134, 3), pop3UserAccountThreeValues}
                    };
            return settingsValues;
        }
        else
        {
            _logger.LogWarning("MsteToUI(): Received value is not an array of POP3 User elements");
            return null;
        }
    }

    /// <summary>
    /// Builds the UI dictionary for one account from a full POP3User. Field keys are
    /// ElementId(field, set), e.g. ElementId(10308, 2) = 1030802 for the APOP mode of account 2. A
    /// null user logs and returns null, which then becomes that account's value in the outer
    /// dictionary.
    /// </summary>
    private DeviceSettingsValues? CreatePOP3UserSettingsValues(POP3User value, int set)
    {
        if (value is null)
        {
            _logger.LogWarning($"Pop3UserSettingsValues(): Received empty email pop3 user {set} settings");
            return null;
        }
        // On/off fields go through ReplaceOnOff, and the certificate fields go through
        // ConvertList, ConvertOCSR_CRL and ConvertHashString; all other values are passed through
        // as they are.
        DeviceSettingsValues pop3SettingsValues = new()
        {
            { ElementId(10308, set), ReplaceOnOff(value.ApopMode) },
            { ElementId(10306, set), value.UserName },
            { ElementId(10305, set), value.Timeout },
            { ElementId(10303, set), value.ServerName },
            { ElementId(10304, set), value.PortNumber },
            { ElementId(10307, set), value.Password },
            { ElementId(10302, set), value.MailAddress },
            { ElementId(10301, set), ReplaceOnOff(value.EnableMode) },
            { ElementId(10311, set), value.EmailSizeLimit },
            { ElementId(10309, set), ReplaceOnOff(value.DeleteEmailAfterRetrieval) },
            { ElementId(10312, set), ReplaceOnOff(value.CoverPageMode) },
            { ElementId(10310, set), value.PopsProtocolMode },
            { ElementId(60283, set), ConvertList(value.CertificateVerification) },
            { ElementId(60289, set), ConvertOCSR_CRL(value.UserRevocationMode) },
            { ElementId(60441, set), ConvertHashString(value.CertificateSigning) },
            { ElementId(60477, set), value.AuthMode },
            { ElementId(60478, set), value.AuthUsername },
            { ElementId(60479, set), value.AuthPassword}
        };
        return pop3SettingsValues;
    }

    /// <summary>
    /// Same keys and conversions as the single-user overload, except that the three certificate
    /// fields are read from value2 instead of value. Both arguments must be non-null.
    /// </summary>
    private DeviceSettingsValues? CreatePOP3UserSettingsValues(POP3User value, POP3User value2, int set)
    {
        if (value is null || value2 is null)
        {
            _logger.LogWarning($"Pop3UserSettingsValues(): Received empty email pop3 user {set} settings");
            return null;
        }
        // Inner keys are unique per field, so only the source of each key matters here, not the
        // order of entries.
        DeviceSettingsValues pop3SettingsValues = new()
        {
            { ElementId(10308, set), ReplaceOnOff(value.ApopMode) },
            { ElementId(10306, set), value.UserName },
            { ElementId(10305, set), value.Timeout },
            { ElementId(10303, set), value.ServerName },
            { ElementId(10304, set), value.PortNumber },
            { ElementId(10307, set), value.Password },
            { ElementId(10302, set), value.MailAddress },
            { ElementId(10301, set), ReplaceOnOff(value.EnableMode) },
            { ElementId(10311, set), value.EmailSizeLimit },
            { ElementId(10309, set), ReplaceOnOff(value.DeleteEmailAfterRetrieval) },
            { ElementId(10312, set), ReplaceOnOff(value.CoverPageMode) },
            { ElementId(10310, set), value.PopsProtocolMode },
            { ElementId(60477, set), value.AuthMode },
            { ElementId(60478, set), value.AuthUsername },
            { ElementId(60479, set), value.AuthPassword},
            { ElementId(60283, set), ConvertList(value2.CertificateVerification)},
            { ElementId(60289, set), ConvertOCSR_CRL(value2.UserRevocationMode)},
            { ElementId(60441, set), ConvertHashString(value2.CertificateSigning) },
        };
        return pop3SettingsValues;
    }

    /// <summary>
    /// Certificate-only variant. It emits just the verification, revocation and signing fields for
    /// one account.
    /// </summary>
    private DeviceSettingsValues? CreatePOP3UserSettingsValues(POP3CertificateAutoVerification value, int set)
    { 
        if (value is null)
        {
            _logger.LogWarning($"Pop3UserSettingsValues(): Received empty email pop3 user {set} settings");
            return null;
        }
        DeviceSettingsValues pop3SettingsValues = new()
        {
            { ElementId(60283, set), ConvertList(value.CertificateVerification)},
            { ElementId(60289, set), ConvertOCSR_CRL(value.UserRevocationMode)},
            { ElementId(60441, set), ConvertHashString(value.CertificateSigning) },
        };
        return pop3SettingsValues;
    }

    /// <summary>
    /// Mutates and returns the list it is given: only the first "SHA2" entry is renamed to
    /// "SHA2(256/384)", and other entries are kept. For example, ["SHA1","SHA2"] becomes
    /// ["SHA1","SHA2(256/384)"].
    /// </summary>
    private List<string> ConvertHashString(List<string>? value)
    {
        if(value is not null && value.Count>0)
        {
            int sha256Index = value.FindIndex(x => x == SHA2);
            if (sha256Index > -1)
            {
                value[sha256Index] = SHA2Json;
            }
            return value;
        }
        else
        {
            // A null or empty input becomes a new empty list, so the UI never receives null for
            // the signing field.
            return new List<string>();
        }
    }

    /// <summary>
    /// Substring replacement, so "OCSR_CRL" inside a longer value is replaced as well. A null value
    /// is returned as null.
    /// </summary>
    private string? ConvertOCSR_CRL(string? value)
    {
        if (value is not null)
        {
             return value.Replace(OCSR_CRL_SelectedValue, OCSRAndCRLUiValue);
        }
        return value;
    }

    /// <summary>
    /// Expands a level into its cumulative checks. For example, LEVEL_3 gives [Validity period,
    /// Server identity, Chain] and LEVEL_4 adds Revocation.
    /// </summary>
    private List<string>? ConvertList(string? certValue)
    {
        List<string>? certificatelist = new List<string>();
        if (certValue is not null)
        {
            // LEVEL_0 yields null rather than an empty list. A null or unrecognized level yields
            // an empty list.
            if (certValue.Equals(none))
            {
                certificatelist = null;
            }
            else if (certValue.Equals(level1))
            {
                certificatelist.Add(validityPeriod);
            }
            else if (certValue.Equals(level2))
            {
                certificatelist.Add(validityPeriod);
                certificatelist.Add(serverIdentity);
            }
            else if (certValue.Equals(level3))
            {
                certificatelist.Add(validityPeriod);
                certificatelist.Add(serverIdentity);
                certificatelist.Add(chain);
            }
            else if (certValue.Equals(level4))
            {
                certificatelist.Add(validityPeriod);
                certificatelist.Add(serverIdentity);
                certificatelist.Add(chain);
                certificatelist.Add(revocation);
            }
        }
        return certificatelist;
    }

    /// <summary>
    /// Rebuilds a POP3User from one account's UI dictionary. Only keys that are present are copied;
    /// absent keys leave the property at its POP3User default. An empty dictionary returns a
    /// default user at once. The renamings applied by the CreatePOP3UserSettingsValues overloads
    /// are reversed field by field.
    /// </summary>
    private POP3User? CreatePOP3User(DeviceSettingsValues? value, int set)
    {
        if (value is null)
        {
            _logger.LogWarning($"DeviceSettigsValuesToPOP3User(): Received empty setting {value} settings ");
        }
        POP3User pop3User = new();
        if (value?.Count == 0)
        {
            return pop3User;
        }

        // Populate POP3User model
        if (value.ContainsKey(ElementId(10308, set)) && value[ElementId(10308, set)] != null)
        {
            // On/off values are upper-cased for the device, e.g. "On" becomes "ON". A non-string
            // value becomes null through the as-cast, and ToUpper on that null throws.
            pop3User.ApopMode = (value[ElementId(10308, set)] as string).ToUpper();
            if (string.IsNullOrEmpty(pop3User.ApopMode))
            {
                pop3User.ApopMode = null;
            }
        }

        if (value.ContainsKey(ElementId(10306, set)))
        {
            pop3User.UserName = value[ElementId(10306, set)] as string;
        }

        if (value.ContainsKey(ElementId(10305, set)))
        {
            // Numeric fields are expected as strings. An empty, non-numeric or non-string value
            // ends up as null through ParseInt, e.g. "abc" gives null.
            var thresholdVal = value[ElementId(10305, set)] as string;
            pop3User.Timeout = ParseInt((int?)null, thresholdVal);
        }

        if (value.ContainsKey(ElementId(10303, set)))
        {
            pop3User.ServerName = value[ElementId(10303, set)] as string;
        }

        if (value.ContainsKey(ElementId(10304, set)))
        {
            var thresholdVal = value[ElementId(10304, set)] as string;
            pop3User.PortNumber = ParseInt((int?)null, thresholdVal);
        }

        if (value.ContainsKey(ElementId(10307, set)))
        {
            pop3User.Password = value[ElementId(10307, set)] as string;
        }

        if (value.ContainsKey(ElementId(10302, set)))
        {
            pop3User.MailAddress = value[ElementId(10302, set)] as string;
        }

        if (value.ContainsKey(ElementId(10301, set)) && value[ElementId(10301, set)] != null)
        {
            pop3User.EnableMode = (value[ElementId(10301, set)] as string).ToUpper();
            if (string.IsNullOrEmpty(pop3User.EnableMode))
            {
                pop3User.EnableMode = null;
            }
        }

        if (value.ContainsKey(ElementId(10311, set)))
        {
            var thresholdVal = value[ElementId(10311, set)] as string;
            pop3User.EmailSizeLimit = ParseInt((int?)null, thresholdVal);
        }

        if (value.ContainsKey(ElementId(10309, set)) && value[ElementId(10309, set)] != null)
        {
            pop3User.DeleteEmailAfterRetrieval = (value[ElementId(10309, set)] as string).ToUpper();
            if (string.IsNullOrEmpty(pop3User.DeleteEmailAfterRetrieval))
            {
                pop3User.DeleteEmailAfterRetrieval = null;
            }
        }

        if (value.ContainsKey(ElementId(10312, set)) && value[ElementId(10312, set)] != null)
        {
            pop3User.CoverPageMode = (value[ElementId(10312, set)] as string).ToUpper();
            if (string.IsNullOrEmpty(pop3User.CoverPageMode))
            {
                pop3User.CoverPageMode = null;
            }
        }

        // An empty protocol string is stored as null rather than "".
        if (value.ContainsKey(ElementId(10310, set)))
        {
            pop3User.PopsProtocolMode = value[ElementId(10310, set)] as string;
            if (string.IsNullOrEmpty(pop3User.PopsProtocolMode))
            {
                pop3User.PopsProtocolMode = null;
            }
        }

        // The UI sends the check list as JSON text; ConvertValue turns its length back into a
        // LEVEL_n string.
        if (value.ContainsKey(ElementId(60283, set)))
        {
            pop3User.CertificateVerification = ConvertValue(value[ElementId(60283, set)] as string);
        }

        if (value.ContainsKey(ElementId(60289, set)) && value[ElementId(60289, set)] != null)
        {            
            pop3User.UserRevocationMode = value[ElementId(60289, set)] as string;
            if (string.IsNullOrEmpty(pop3User.UserRevocationMode))
            {
                pop3User.UserRevocationMode = null;
            }
            else if (pop3User.UserRevocationMode.Equals(OCSRAndCRLUiValue))
            {
                // Exact match only, unlike the substring replacement used in ConvertOCSR_CRL on
                // the way out.
                pop3User.UserRevocationMode = OCSR_CRL_SelectedValue;
            }
        }

        // The raw object is passed on, so ConvertHashToList decides how to handle non-string
        // values.
        if (value.ContainsKey(ElementId(60441, set)))
        {
            var certVal = value[ElementId(60441, set)];
            pop3User.CertificateSigning = ConvertHashToList(certVal);
        }

        if (value.ContainsKey(ElementId(60477, set)))
        {
            pop3User.AuthMode = value[ElementId(60477, set)] as string;
        }

        if (value.ContainsKey(ElementId(60478, set)))
        {
            pop3User.AuthUsername = value[ElementId(60478, set)] as string;
        }

        if (value.ContainsKey(ElementId(60479, set)))
        {
            pop3User.AuthPassword = value[ElementId(60479, set)] as string;
        }
        return pop3User;
    }

    /// <summary>
    /// Accepts the signing list as JSON array text. The UI label is first turned back into SHA2,
    /// e.g. "[\"SHA2(256/384)\"]" becomes ["SHA2"]. Null, non-string or unparsable input gives an
    /// empty list; a parse error is logged as an error.
    /// </summary>
    private List<string>? ConvertHashToList(object hashVal)
    {
        if (hashVal is not null)
        {
            if (hashVal is string sTr)
            {
                // The replacement runs on the raw JSON text, before parsing, so it affects every
                // occurrence.
                sTr = sTr.Replace(SHA2Json, SHA2);
                try
                {
                    return JsonConvert.DeserializeObject<List<string>>(sTr);
                }
                catch (Exception ex)
                {
                    _logger.LogError($"CreatePOP3User(): ConvertHashToList(). Invalid hashVal: {hashVal}, {ex}");
                }
            }
        }
        // Reached for null, non-string and failed-parse inputs alike.
        return new List<string>();
    }

    /// <summary>
    /// Maps a JSON list of checks to a level by counting entries only. For example, "[\"Validity
    /// period\",\"Server identity\"]" gives LEVEL_2 and "[]" gives LEVEL_0. The entry texts are not
    /// checked.
    /// </summary>
    private string? ConvertValue(string? values)
    {
        try
        {
            // Any exception here, including one from a null or malformed string, is caught below
            // and turned into a null result.
            var certList = JsonConvert.DeserializeObject<List<string>>(values);

            // Five or more entries, or a JSON null, fall outside the defined levels and return
            // null.
            if ((certList is not null) && certList.Count < 5)
            {
                return certList.Count switch
                {
                    4 => level4,
                    3 => level3,
                    2 => level2,
                    1 => level1,
                    _ => none,
                };
            }
            else
            {
                _logger.LogWarning("values is not valid for Certificate Verification");
                return null;
            }
        }
        catch
        {
            _logger.LogWarning("value is not valid for Certificate Verification");
            return null;
        }
    }

    /// <summary>
    /// Outer account key, e.g. (10134, 3) gives 10134003. Instances are assumed to stay below 1000
    /// so keys don't collide.
    /// </summary>
    private int ComplexId(int group, int instance) => (group * 1000) + instance;

    /// <summary>
    /// Field key within an account, e.g. (10311, 1) gives 1031101. Account numbers must stay below
    /// 100.
    /// </summary>
    private int ElementId(int deviceSettingsGroup, int groupInstance) => (deviceSettingsGroup * 100) + groupInstance;

    /// <summary>
    /// Only the exact strings "ON" and "OFF" are changed, to "On" and "Off". Any other value,
    /// including lower case, passes through unchanged.
    /// </summary>
    private string? ReplaceOnOff(string? uiValue)
    {
        if (uiValue is not null)
        {
            if (uiValue == "OFF" || uiValue == "ON")
            {
                // Lower-casing first makes ToTitleCase capitalize only the first letter; the
                // result uses the current thread culture.
                return Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(uiValue.ToLower());
            }
        }
        return uiValue;
    }

    /// <summary>
    /// Returns defaultValue for null, empty or non-integer text, and for numbers outside the int
    /// range.
    /// </summary>
    private int? ParseInt(int? defaultValue, string? value)
    {
        if (!string.IsNullOrEmpty(value) && int.TryParse(value, out int result))
        {
            return result;
        }
        return defaultValue;
    }

}
