/*
 * Translates IPSec rule settings both ways between device-side IPSecRule objects and the UI's
 * nested DeviceSettingsValues maps. MsteToUi walks a sequence of rules, and ipSecRuleValues
 * flattens each rule into one map keyed by codes from IPSecRuleSetting. On the way it sends
 * enumerated strings through ConvertValue, algorithm flag sets through IKE and SPI numbers through
 * ConvertSPI. UiToMste parses JSON text into a map of rule maps, and CreateIPSecRule rebuilds one
 * IPSecRule per entry by calling the same helpers in Reverse mode. The only shared state is the
 * static logger and the read-only Dictionaries table, whose key-to-value pairs drive both
 * directions.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters;

/// <summary>
/// Apart from the Mste value set in the constructor it keeps no per-instance state, so one instance
/// can serve calls in either direction, in any order.
/// </summary>
public class IPSecRulesConverter : ConverterInfo
{
    /// <summary>
    /// Static, so every instance logs through one logger; each failure path below logs here before
    /// it returns null, zero or a default object.
    /// </summary>
    private static readonly ILogger<IPSecRulesConverter> Logger = OBROVIK.Utility.Common.Log.Logger.Create<IPSecRulesConverter>();

    /// <summary>
    /// Forward turns device (DLL) values into UI values and Reverse turns UI values back, as the
    /// switch comments in ConvertValue and IKE mark.
    /// </summary>
    private enum ConversionMode { Forward, Reverse }

    /// <summary>
    /// Each member selects one translation table in Dictionaries, and all seven members have a
    /// table there, so the Enum.IsDefined check in ConvertValue fails only for an integer outside
    /// this range cast to SettingKind.
    /// </summary>
    private enum SettingKind
    {
        OnOff,
        Capsulation,
        IpMode,
        AuthenticationMode,
        IkePhase1Mode,
        EncryptionMode,
        HashMode
    }

    /// <summary>
    /// Records the MSTE value type, which is String unless the caller passes another.
    /// </summary>
    public IPSecRulesConverter(MsteValueType mste = MsteValueType.String)
    {
        // Assign MSTE value
        Mste = mste;
    }

    /// <inheritdoc/>
    public override object? MsteToUi(object? msteValue, byte spType)
    {
        // Validate whether the value is an array
        if (msteValue is not System.Collections.IEnumerable array)
        {
            // Null, or any value that cannot be enumerated, ends here with null and no partial
            // result. A string does pass this check, because it enumerates its characters.
            Logger.LogWarning("MsteToUi(): Received value is not an array of IPSec elements");

            return null;
        }
        // Cast throws InvalidCastException for any element that is not an IPSecRule, so mixed
        // input stops the whole conversion. ToList fixes the order, so rule numbers follow the
        // order of the input sequence.
        var ipSecRules = array.Cast<IPSecRule>().ToList();

        // Create settings component
        var settings = new DeviceSettingsValues();
        
        // Loop through all IPSec rules and concert them to their UI format
        for (var i = 0; i < ipSecRules.Count; i++)
        {
            // Convert each IPSec rule to their UI format
            var ipSecRuleValue = ipSecRuleValues(ipSecRules[i], i + 1);
            // The outer key is 1022400 plus the 1-based rule number, so the third rule gets
            // 1022403, and the inner keys built by ipSecRuleValues carry the same number in their
            // last two digits. A null rule is stored as a null value rather than skipped, which
            // keeps the numbering contiguous for UiToMste.
            settings.Add(IPSecRuleSetting(i + 1), ipSecRuleValue);
        }

        // The map holds one entry per input rule; an empty sequence gives an empty map, not null.
        return settings;
    }

    /// <inheritdoc/>
    public override object? UiToMste(object? uiValue)
    {
        // uiValue must be JSON text, or an object whose ToString yields it. A null input throws
        // inside this try block at the ToString call and so also lands in the catch below.
        try
        {
            uiValue = JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue!.ToString()!);
        }
        catch
        {
            // Any parse failure, null input included, produces null for the whole value.
            Logger.LogError("UiToMste(): uiValue is not valid");
            return null;
        }

        // Validate whether the value is a complex property
        if (uiValue is not DeviceSettingsValues settings)
        {
            Logger.LogError("UiToMste(): Received value is not complex property");

            return null;
        }

        // Rules are added in rule-number order starting at 1, so position i in the returned list
        // holds UI rule i + 1.
        var ipSecRules = new List<IPSecRule?>();

        // Loop through available IPSec rules settings
        for (var index = 1; index <= settings.Count; index++)
        {
            // Setting code of device setting for IPSec rule
            var settingCode = IPSecRuleSetting(index);

            // Validate if setting code doesn't exist in the received value
            if (!settings.ContainsKey(settingCode))
            {
                // Rule numbers must run from 1 to Count with no gaps. With Count 3, keys 1022401
                // to 1022403 must all exist, so a map holding 1022401, 1022402 and 1022405 fails
                // here at rule 3 and the whole conversion returns null.
                Logger.LogError($"UiToMste(): Received value doesn't contain IPSec rule #{index} property");

                return null;
            }

            // Validate whether the value is a complex property
            if (settings[settingCode] is not DeviceSettingsValues ipSecRuleValue)
            {
                // A single rule that is not a nested map discards every rule, not only itself.
                Logger.LogError($"UiToMste(): Received IPSec rule #{index} is not a complex property");

                return null;
            }

            // Generate IPSec rule object
            var ipSecRule = CreateIPSecRule(ipSecRuleValue, index);
            // After the type check above the map passed in is non-null, and CreateIPSecRule
            // returns null only for a null map, so a non-null rule arrives here.
            if (ipSecRule == null)
            {
                Logger.LogError($"UiToMste(): Unable to create IPSec rule #{index} object");

                return null;
            }

            // Add IPSec rule to list
            ipSecRules.Add(ipSecRule);
        }

        // Returned as List<IPSecRule?>; an empty input map gives an empty list.
        return ipSecRules;
    }

    #region DLL settings to UI

    /// <summary>
    /// Flattens one rule into a map keyed by 102240000 + setting * 100 + index, so for rule 2
    /// EnableMode lands under 102240102. Enumerated fields go through ConvertValue, algorithm flag
    /// sets through IKE and SPI values through ConvertSPI; the remaining fields are copied as
    /// stored. IkePhase1, IkePhase2 and ManualKey are read without null checks, so they must be set
    /// on the rule.
    /// </summary>
    private DeviceSettingsValues? ipSecRuleValues(IPSecRule ipSecRule, int index)
    {
        // The empty property pattern `is not { }` matches only null.
        if (ipSecRule is not { })
        {
            // The null return is still stored by MsteToUi under this rule's number.
            Logger.LogWarning($"IPSecRulesValues(): Received empty IPSec rule where data is \"{ipSecRule}\" settings at index \"{index}\"");

            return null;
        }

        // Setting numbers 8, 22, 29 and 30 are left out here and added below only when they have a
        // value, so those keys are missing rather than null. Other fields keep their key even when
        // the value is null, for example when ConvertValue cannot map a value. The authentication
        // blocks are read with ?., so a missing block yields null values instead of an exception.
        var value = new DeviceSettingsValues
        {
            {
                IPSecRuleSetting(1, index),
                ConvertValue(ipSecRule.EnableMode, SettingKind.OnOff, ConversionMode.Forward, index, 1)
            },
            {
                IPSecRuleSetting(2, index),
                ipSecRule.KeyManagementType
            },
            {
                IPSecRuleSetting(3, index),
                ConvertValue(ipSecRule.CapsulationMode, SettingKind.Capsulation, ConversionMode.Forward, index, 3)
            },
            {
                IPSecRuleSetting(4, index),
                ConvertValue(ipSecRule.IPMode, SettingKind.IpMode, ConversionMode.Forward, index, 4)
            },
            {
                IPSecRuleSetting(5, index),
                ipSecRule.IPv4Address
            },
            {
                IPSecRuleSetting(6, index),
                ipSecRule.SubnetMask
            },
            {
                IPSecRuleSetting(7, index),
                ipSecRule.IPv6Address
            },
            {
                IPSecRuleSetting(9, index),
                ipSecRule.RemotePeerAddress
            },
            {
                IPSecRuleSetting(10, index),
                ConvertValue(ipSecRule.LocalAuthentication?.AuthenticationMode, SettingKind.AuthenticationMode, ConversionMode.Forward, index, 10)
            },
            {
                IPSecRuleSetting(11, index),
                ipSecRule.LocalAuthentication?.IdType
            },
            {
                IPSecRuleSetting(12, index),
                ipSecRule.LocalAuthentication?.Id
            },
            {
                IPSecRuleSetting(13, index),
                ipSecRule.LocalAuthentication?.SharedKey
            },
            {
                IPSecRuleSetting(14, index),
                ConvertValue(ipSecRule.RemoteAuthentication?.AuthenticationMode, SettingKind.AuthenticationMode, ConversionMode.Forward, index, 14)
            },
            {
                IPSecRuleSetting(15, index),
                ipSecRule.RemoteAuthentication?.IdType
            },
            {
                IPSecRuleSetting(16, index),
                ipSecRule.RemoteAuthentication?.Id
            },
            {
                IPSecRuleSetting(17, index),
                ipSecRule.RemoteAuthentication?.SharedKey
            },
            {
                IPSecRuleSetting(18, index),
                ConvertValue(ipSecRule.IkePhase1.IkePhase1Mode, SettingKind.IkePhase1Mode, ConversionMode.Forward, index, 18)
            },
            {
                IPSecRuleSetting(19, index),
                IKE(ipSecRule.IkePhase1, ipSecRule.IkePhase2, "none", "none", 
                    IkeSelector.Phase1, IkeSelector.Encryption, ConversionMode.Forward, index)
            },
            {
                IPSecRuleSetting(20, index),
                IKE(ipSecRule.IkePhase1, ipSecRule.IkePhase2, "none", "none", 
                    IkeSelector.Phase1, IkeSelector.Hash, ConversionMode.Forward, index)
            },
            {
                IPSecRuleSetting(21, index),
                ipSecRule.IkePhase1.DiffieHellmanMode
            },
            {
                IPSecRuleSetting(23, index),
                ipSecRule.IkePhase2.ProtocolMode
            },
            {
                IPSecRuleSetting(24, index),
                IKE(ipSecRule.IkePhase1, ipSecRule.IkePhase2, "none", "none",
                    IkeSelector.Phase2, IkeSelector.Encryption, ConversionMode.Forward, index)
            },
            {
                IPSecRuleSetting(25, index),
                IKE(ipSecRule.IkePhase1, ipSecRule.IkePhase2, "none", "none", 
                    IkeSelector.Phase2, IkeSelector.Hash, ConversionMode.Forward, index)
            },
            {
                IPSecRuleSetting(26, index),
                ConvertValue(ipSecRule.IkePhase2.PFSMode, SettingKind.OnOff, ConversionMode.Forward, index, 26)
            },
            {
                IPSecRuleSetting(27, index),
                ipSecRule.IkePhase2.DiffieHellmanMode
            },
            {
                IPSecRuleSetting(28, index),
                ipSecRule.IkePhase2.LifetimeMeasurement
            },
            {
                IPSecRuleSetting(31, index),
                ConvertValue(ipSecRule.IkePhase2.ESN, SettingKind.OnOff, ConversionMode.Forward, index, 31)
            },
            {
                IPSecRuleSetting(32, index),
                ipSecRule.ManualKey.ProtocolMode
            },
            {
                IPSecRuleSetting(33, index),
                ConvertValue(ipSecRule.ManualKey.EncryptionMode, SettingKind.EncryptionMode, ConversionMode.Forward, index, 33)
            },
            {
                IPSecRuleSetting(34, index),
                ConvertValue(ipSecRule.ManualKey.HashMode, SettingKind.HashMode, ConversionMode.Forward, index, 34)
            },
            {
                IPSecRuleSetting(35, index),
                ipSecRule.ManualKey.SpiFormat
            },
            {
                IPSecRuleSetting(36, index),
                ConvertSPI(ipSecRule.ManualKey.SpiFormat, ipSecRule.ManualKey.SpiForInbound, IkeSelector.Inbound, index, ConversionMode.Forward)
            },
            {
                IPSecRuleSetting(37, index),
                ConvertSPI(ipSecRule.ManualKey.SpiFormat, ipSecRule.ManualKey.SpiForOutbound, IkeSelector.Outbound, index, ConversionMode.Forward)
            },
            {
                IPSecRuleSetting(38, index),
                ipSecRule.ManualKey.KeyFormat
            },
            {
                IPSecRuleSetting(39, index),
                ipSecRule.ManualKey.AuthenticationKeyForInbound
            },
            {
                IPSecRuleSetting(40, index),
                ipSecRule.ManualKey.AuthenticationKeyForOutbound
            },
            {
                IPSecRuleSetting(41, index),
                ipSecRule.ManualKey.EncryptionKeyForInbound
            },
            {
                IPSecRuleSetting(42, index),
                ipSecRule.ManualKey.EncryptionKeyForOutbound
            }
        };

        // Convert & assign values to settings
        if (ipSecRule.Prefix.HasValue)
        {
            // On the way back CreateIPSecRule reads this key with `as string`, so the UI must
            // return the prefix as text; a value that arrives as any other type becomes a null
            // prefix.
            value.Add(IPSecRuleSetting(8, index), ipSecRule.Prefix);
        }

        // Setting 22 is the phase 1 lifetime. In the reverse path an empty string for it becomes
        // null again, so both directions treat an unset lifetime as absent.
        if (ipSecRule.IkePhase1 is { LifeTime: not null })
        {
            value.Add(IPSecRuleSetting(22, index), ipSecRule.IkePhase1.LifeTime);
        }

        // Session time (29) and session data size (30) are checked separately, so either one can
        // appear without the other.
        if (ipSecRule.IkePhase2 is { SessionTime: not null })
        {
            value.Add(IPSecRuleSetting(29, index), ipSecRule.IkePhase2.SessionTime);
        }

        if (ipSecRule.IkePhase2 is { SessionDataSize: not null })
        {
            value.Add(IPSecRuleSetting(30, index), ipSecRule.IkePhase2.SessionDataSize);
        }

        return value;
    }

    /// <summary>
    /// Convert a setting value between DLL format and UI format
    /// </summary>
    /// <param name="dllValue">Value to be converted</param>
    /// <param name="setting">Setting whose value list is used for the conversion</param>
    /// <param name="conversion">Conversion type used</param>
    /// <param name="index">Instance of the IPSec rule</param>
    /// <param name="settingId">Identifier of the IPSec rule setting being converted</param>
    /// <returns>Converted settings value</returns>
    private string? ConvertValue(string? dllValue, SettingKind setting, ConversionMode conversion, int? index, int settingId)
    {
        // Transform only non-null values
        if (string.IsNullOrWhiteSpace(dllValue))
        {
            // Null, empty and whitespace input all give null without logging, so an unset UI field
            // leaves the device field null instead of raising an error.
            return null;
        }

        // Validate settings value
        if (!Enum.IsDefined(typeof(SettingKind), setting))
        {
            // This can only happen when an integer outside the enum range is cast to SettingKind.
            Logger.LogError($"ConvertValue() | IPSec rule #{index}: Setting \"{setting}\" does not exist in the setting list. Setting identifier: \"{settingId}\"");
            return null;
        }

        var settingsDictionary = new Dictionary<string, string>();

        // In Reverse the parameter named dllValue carries the UI label to look up, not a device
        // value.
        switch (conversion)
        {
            // Convert from DLL value to UI value
            case ConversionMode.Forward:
                
                // Forward looks up by key: IpMode with "IPV6" returns "IPv6". Keys match exactly
                // and case-sensitively, so "ipv6" is logged and gives null.
                if (Dictionaries.TryGetValue(setting, out settingsDictionary) &&
                    settingsDictionary.TryGetValue(dllValue, out string? singleUiValue))
                {
                    return singleUiValue;
                }

                Logger.LogError($"ConvertValue() | IPSec rule #{index}: {setting}({conversion}) Cannot find value in dictionary where key is \"{dllValue}\". Setting identifier: \"{settingId}\"");

                return null;

            // Convert from UI value to DLL value
            case ConversionMode.Reverse:

                if (Dictionaries.TryGetValue(setting, out settingsDictionary))
                {
                    // Reverse scans the values for an exact, case-sensitive match and returns its
                    // key, so AuthenticationMode with "Certificates" gives "CERTIFICATE". With no
                    // match, FirstOrDefault yields a default pair whose Key is null, and the check
                    // below catches it. If two keys ever shared a label, the key that comes first
                    // in enumeration would win.
                    var key = settingsDictionary.FirstOrDefault(x => x.Value == dllValue).Key;

                    if (string.IsNullOrWhiteSpace(key))
                    {
                        Logger.LogWarning($"ConvertValue() | IPSec rule #{index}: {setting}({conversion}) Cannot find key in dictionary where value is \"{dllValue}\". Setting identifier: \"{settingId}\"");

                        return null;
                    }

                    return key;
                }

                // This cannot happen with the current table, since every SettingKind member has an
                // entry in Dictionaries.
                Logger.LogWarning($"ConvertValue() | IPSec rule #{index}: {setting}({conversion}) Cannot find dictionary of setting where setting is \"{setting}\". Setting identifier: \"{settingId}\"");

                return null;

            // Only a ConversionMode value cast from an undefined integer reaches this branch.
            default:

                Logger.LogWarning($"ConvertValue() | IPSec rule #{index}: Invalid conversion mode where switch value is \"{conversion}\". Setting identifier: \"{settingId}\"");

                return null;
        }
    }

    /// <summary>
    /// Convert IKE settings between DLL format and UI format
    /// </summary>
    /// <param name="p1">IPSec Phase 1 values</param>
    /// <param name="p2">IPSec Phase 2 values</param>
    /// <param name="hash">Hash values on UI value format</param>
    /// <param name="encryption">Encryption values on UI value format</param>
    /// <param name="phase">IKE phase of the conversion</param>
    /// <param name="ikeType">Type of IKE setting of conversion</param>
    /// <param name="conversion">Type of conversion</param>
    /// <param name="index">Instance of IPSec rule</param>
    /// <returns>Converted IPSec rule setting value</returns>
    private static object? IKE(IPSecIKE1 p1, IPSecIKE2 p2,
        string? hash, string? encryption,
        IkeSelector phase, IkeSelector ikeType, ConversionMode conversion, int? index)
    {
        // Check whether values are not null white spaces
        if (p1 == null || p2 == null)
        {
            // In Reverse, p1 and p2 are only null-checked; the results are built on new objects
            // further down.
            Logger.LogError($"ConvertIKEData() | IPSec rule #{index}: Received null or whitespace value.");

            return null;
        }

        // In Forward the hash and encryption strings are not read, so callers pass fixed
        // placeholder text.
        switch (conversion)
        {
            // From DLL (MSTE) to UI
            case ConversionMode.Forward:

                // Holds UI labels in a fixed order, one for each flag that is set and true; a flag
                // that is null or false adds nothing. For example, SHA1 = true, SHA256 = false and
                // MD5 = null give ["SHA-1"].
                var collection = new List<string>();

                // Only Hash and Encryption are handled. Any other ikeType breaks out of this
                // switch, reaches the final log and returns null.
                switch (ikeType)
                {
                    // Hash value
                    case IkeSelector.Hash:

                        // IPSec phase 1
                        if (phase == IkeSelector.Phase1)
                        {
                            // Convert the received hash component to their UI values array component
                            if (p1.MD5.HasValue)
                            {
                                if ((bool)p1.MD5) { collection.Add("MD5"); }
                            }
                            if (p1.SHA1.HasValue)
                            {
                                if ((bool)p1.SHA1) { collection.Add("SHA-1"); }
                            }
                            if (p1.SHA256.HasValue)
                            {
                                if ((bool)p1.SHA256) { collection.Add("SHA-256"); }
                            }
                            if (p1.SHA384.HasValue)
                            {
                                if ((bool)p1.SHA384) { collection.Add("SHA-384"); }
                            }
                            if (p1.SHA512.HasValue)
                            {
                                if ((bool)p1.SHA512) { collection.Add("SHA-512"); }
                            }
                            if (p1.AES_XCBC.HasValue)
                            {
                                if ((bool)p1.AES_XCBC) { collection.Add("AES-XCBC"); }
                            }

                            // When every flag is false or null the result is an empty list, not
                            // null.
                            return collection;
                        }
                        
                        // IPSec phase 2
                        if (phase == IkeSelector.Phase2)
                        {
                            // Convert the received hash component to their UI values array component
                            if (p2.MD5.HasValue)
                            {
                                if ((bool)p2.MD5) { collection.Add("MD5"); }
                            }
                            if (p2.SHA1.HasValue)
                            {
                                if ((bool)p2.SHA1) { collection.Add("SHA-1"); }
                            }
                            if (p2.SHA256.HasValue)
                            {
                                if ((bool)p2.SHA256) { collection.Add("SHA-256"); }
                            }
                            if (p2.SHA384.HasValue)
                            {
                                if ((bool)p2.SHA384) { collection.Add("SHA-384"); }
                            }
                            if (p2.SHA512.HasValue)
                            {
                                if ((bool)p2.SHA512) { collection.Add("SHA-512"); }
                            }
                            // The phase 2 hash GCM flags produce the same labels as the phase 2
                            // encryption GCM flags. The two lists are told apart only by the
                            // setting code they are stored under, 24 or 25.
                            if (p2.HASH_AES_GCM_128.HasValue)
                            {
                                if ((bool)p2.HASH_AES_GCM_128) { collection.Add("AES-GCM-128"); }
                            }
                            if (p2.HASH_AES_GCM_192.HasValue)
                            {
                                if ((bool)p2.HASH_AES_GCM_192) { collection.Add("AES-GCM-192"); }
                            }
                            if (p2.HASH_AES_GCM_256.HasValue)
                            {
                                if ((bool)p2.HASH_AES_GCM_256) { collection.Add("AES-GCM-256"); }
                            }
                            if (p2.AES_GMAC_128.HasValue)
                            {
                                if ((bool)p2.AES_GMAC_128) { collection.Add("AES-GMAC-128"); }
                            }
                            if (p2.AES_GMAC_192.HasValue)
                            {
                                if ((bool)p2.AES_GMAC_192) { collection.Add("AES-GMAC-192"); }
                            }
                            if (p2.AES_GMAC_256.HasValue)
                            {
                                if ((bool)p2.AES_GMAC_256) { collection.Add("AES-GMAC-256"); }
                            }
                            if (p2.AES_XCBC.HasValue)
                            {
                                if ((bool)p2.AES_XCBC) { collection.Add("AES-XCBC"); }
                            }

                            return collection;
                        }
                        
                        // Reached when phase is neither Phase1 nor Phase2, for example when a
                        // direction value is passed.
                        Logger.LogError($"ConvertIKEData() | {conversion} | IPSec rule #{index}: Invalid IKE type selected where type value is \"{phase}\" at \"{ikeType}\" conversion.");

                        return null;

                    // Encryption value
                    case IkeSelector.Encryption:

                        // IPSec phase 1
                        if (phase == IkeSelector.Phase1)
                        {
                            // Convert the received encryption component to their UI values array component
                            if (p1._3DES.HasValue)
                            {
                                if ((bool)p1._3DES) { collection.Add("3DES"); }
                            }
                            if (p1.AES.HasValue)
                            {
                                // The AES flag is shown as AES-CBC-128, the same label the
                                // EncryptionMode table uses, and the reverse path maps that label
                                // back to AES.
                                if ((bool)p1.AES) { collection.Add("AES-CBC-128"); }
                            }
                            if (p1.AES_CBC_192.HasValue)
                            {
                                if ((bool)p1.AES_CBC_192) { collection.Add("AES-CBC-192"); }
                            }
                            if (p1.AES_CBC_256.HasValue)
                            {
                                if ((bool)p1.AES_CBC_256) { collection.Add("AES-CBC-256"); }
                            }

                            return collection;
                        }

                        // IPSec phase 2
                        if (phase == IkeSelector.Phase2)
                        {
                            // Convert the received encryption component to their UI values array component
                            if (p2._3DES.HasValue)
                            {
                                if ((bool)p2._3DES) { collection.Add("3DES"); }
                            }
                            if (p2.AES.HasValue)
                            {
                                if ((bool)p2.AES) { collection.Add("AES-CBC-128"); }
                            }
                            if (p2.AES_CBC_192.HasValue)
                            {
                                if ((bool)p2.AES_CBC_192) { collection.Add("AES-CBC-192"); }
                            }
                            if (p2.AES_CBC_256.HasValue)
                            {
                                if ((bool)p2.AES_CBC_256) { collection.Add("AES-CBC-256"); }
                            }
                            if (p2.AES_GCM_128.HasValue)
                            {
                                if ((bool)p2.AES_GCM_128) { collection.Add("AES-GCM-128"); }
                            }
                            if (p2.AES_GCM_192.HasValue)
                            {
                                if ((bool)p2.AES_GCM_192) { collection.Add("AES-GCM-192"); }
                            }
                            if (p2.AES_GCM_256.HasValue)
                            {
                                if ((bool)p2.AES_GCM_256) { collection.Add("AES-GCM-256"); }
                            }
                            if (p2.AES_CTR.HasValue)
                            {
                                if ((bool)p2.AES_CTR) { collection.Add("AES-CTR"); }
                            }

                            return collection;
                        }
                        
                        Logger.LogError($"ConvertIKEData() | {conversion} | IPSec rule #{index}: Invalid IKE type selected where type value is \"{phase}\" at \"{ikeType}\" conversion.");

                        return null;
                }

                // Only reached for an ikeType other than Hash or Encryption.
                break;
            
            // From UI to DLL (MSTE)
            case ConversionMode.Reverse:
            {
                // Reverse builds new phase objects rather than filling p1 or p2, so any values
                // already on the caller's objects are dropped. CreateIPSecRule depends on this: it
                // sets its other phase fields only after this call.
                var ikePhase1 = new IPSecIKE1();
                var ikePhase2 = new IPSecIKE2();

                string?[]? hashArray;
                try
                {
                    // hash and encryption hold JSON array text such as ["MD5","SHA-1"]; a null
                    // string skips parsing and leaves the array null.
                    hashArray = hash == null ? null : JsonConvert.DeserializeObject<string[]>(hash);
                }
                catch
                {
                    // A parse failure is logged and treated like a missing list, so that group of
                    // flags keeps its defaults.
                    Logger.LogError($"ConvertIKEData() | {conversion} | IPSec rule #{index}: Cannot deserialize object \"{hash}\" during hash conversion.");
                    hashArray = null;
                }

                string?[]? encryptArray;
                try
                {
                    encryptArray = encryption == null ? null : JsonConvert.DeserializeObject<string[]>(encryption);
                }
                catch
                {
                    Logger.LogError($"ConvertIKEData() | {conversion} | IPSec rule #{index}: Cannot deserialize object \"{encryption}\" during encryption conversion.");
                    encryptArray = null;
                }

                // Phase 1
                if (phase == IkeSelector.Phase1)
                {
                    // Convert default value if setting is empty
                    if (hash == null && encryption == null) { return ikePhase1; }

                    // Each flag becomes an exact, case-sensitive membership test, so ["SHA-256"]
                    // sets SHA256 true and the other five hash flags false, never null. When the
                    // list is missing, all six flags keep their defaults.
                    if (hashArray != null)
                    {
                        ikePhase1.MD5 = hashArray.Contains("MD5");
                        ikePhase1.SHA1 = hashArray.Contains("SHA-1");
                        ikePhase1.SHA256 = hashArray.Contains("SHA-256");
                        ikePhase1.SHA384 = hashArray.Contains("SHA-384");
                        ikePhase1.SHA512 = hashArray.Contains("SHA-512");
                        ikePhase1.AES_XCBC = hashArray.Contains("AES-XCBC");
                    }
                    
                    // Encryption is decided independently of hash, so a rule can send only one of
                    // the two lists and the other group stays at its defaults.
                    if (encryptArray != null)
                    {
                        ikePhase1._3DES = encryptArray.Contains("3DES");
                        ikePhase1.AES = encryptArray.Contains("AES-CBC-128");
                        ikePhase1.AES_CBC_192 = encryptArray.Contains("AES-CBC-192");
                        ikePhase1.AES_CBC_256 = encryptArray.Contains("AES-CBC-256");
                    }

                    return ikePhase1;
                }

                // Phase 2
                if (phase == IkeSelector.Phase2)
                {
                    // Convert default value if setting is empty
                    if (hash == null && encryption == null) { return ikePhase2; }

                    if (hashArray != null)
                    {
                        ikePhase2.MD5 = hashArray.Contains("MD5");
                        ikePhase2.SHA1 = hashArray.Contains("SHA-1");
                        ikePhase2.SHA256 = hashArray.Contains("SHA-256");
                        ikePhase2.SHA384 = hashArray.Contains("SHA-384");
                        ikePhase2.SHA512 = hashArray.Contains("SHA-512");
                        ikePhase2.HASH_AES_GCM_128 = hashArray.Contains("AES-GCM-128");
                        ikePhase2.HASH_AES_GCM_192 = hashArray.Contains("AES-GCM-192");
                        ikePhase2.HASH_AES_GCM_256 = hashArray.Contains("AES-GCM-256");
                        ikePhase2.AES_GMAC_128 = hashArray.Contains("AES-GMAC-128");
                        ikePhase2.AES_GMAC_192 = hashArray.Contains("AES-GMAC-192");
                        ikePhase2.AES_GMAC_256 = hashArray.Contains("AES-GMAC-256");
                        ikePhase2.AES_XCBC = hashArray.Contains("AES-XCBC");
                    }
                    
                    if (encryptArray != null)
                    {
                        ikePhase2._3DES = encryptArray.Contains("3DES");
                        ikePhase2.AES = encryptArray.Contains("AES-CBC-128");
                        ikePhase2.AES_CBC_192 = encryptArray.Contains("AES-CBC-192");
                        ikePhase2.AES_CBC_256 = encryptArray.Contains("AES-CBC-256");
                        ikePhase2.AES_GCM_128 = encryptArray.Contains("AES-GCM-128");
                        ikePhase2.AES_GCM_192 = encryptArray.Contains("AES-GCM-192");
                        ikePhase2.AES_GCM_256 = encryptArray.Contains("AES-GCM-256");
                        ikePhase2.AES_CTR = encryptArray.Contains("AES-CTR");
                        // NONE is true only for an explicitly empty array, []. A missing or
                        // unparsable encryption list leaves NONE at its default.
                        ikePhase2.NONE = encryptArray.Length == 0;
                    }

                    return ikePhase2;
                }

                // Any phase other than Phase1 or Phase2 still returns an empty IPSecIKE2, not
                // null.
                Logger.LogError($"ConvertIKEData() | {conversion} | IPSec rule #{index}: Invalid IKE type selected where type value is \"{phase}\".");
                
                return ikePhase2;
            }
        }

        // Reached only for an unknown conversion mode, or for a Forward call whose ikeType is
        // neither Hash nor Encryption.
        Logger.LogError($"ConvertIKEData() | IPSec rule #{index}: Invalid conversion mode where switch value is \"{conversion}\".");

        return null;
    }

    /// <summary>
    /// Convert Security Parameter Index (SPI) setting between DLL format and UI format
    /// </summary>
    /// <param name="format">DLL/UI compatible format</param>
    /// <param name="value">Value of SPI setting to be converted</param>
    /// <param name="direction">Type of SPI setting</param>
    /// <param name="index">Instance of IPSec rule</param>
    /// <param name="settingConversion">Conversion types of SPI setting</param>
    private string? ConvertSPI(string? format, string? value, IkeSelector direction, int? index, ConversionMode settingConversion)
    {
        // Settings value cannot be empty or white space
        if (string.IsNullOrWhiteSpace(format) || string.IsNullOrWhiteSpace(value))
        {
            // Both a format and a value are required, so a HEX rule with no SPI value gives null.
            return null;
        }

        // Format matching is exact: only "HEX" and "DEC" are accepted, so "hex" falls through to
        // the invalid-format log.
        if (format == "HEX")
        {
            if (settingConversion == ConversionMode.Forward)
            {
                // The device side holds decimal text and the UI shows hex: "255" becomes "FF" and
                // "4096" becomes "1000".
                return ConvertDecToHex(value);
            }

            if (settingConversion == ConversionMode.Reverse)
            {
                // UI hex text goes back to decimal, so "FF" becomes "255".
                return ConvertHexToDec(value);
            }

            Logger.LogError($"ConvertSPI() | IPSec rule #{index}: {settingConversion} is an invalid mode selected for {direction}.");
            
            return null;
        }
        
        if (format == "DEC")
        {
            // Decimal format passes the text through unchanged in both directions.
            return value;
        }

        Logger.LogError($"ConvertSPI() | IPSec rule #{index}: Invalid format type selected for {direction}.");
        
        return null;
    }


    #endregion

    #region UI to DLL

    /// <summary>
    /// Builds one rule from a UI map whose keys follow IPSecRuleSetting(setting, index). Each
    /// setting is applied only when its key is present, so a missing key leaves that field at its
    /// default. Values are read with `as string`, so a value of any other type counts as null.
    /// </summary>
    private IPSecRule? CreateIPSecRule(DeviceSettingsValues? ipSecRuleValue, int index)
    {
        if (ipSecRuleValue == null)
        {
            Logger.LogError($"CreateIPSecRule(): Received empty IPSec rule setting value where value is \"{ipSecRuleValue}\"");

            return null;
        }

        // All five sub-objects are created and attached before any setting is read, so the
        // returned rule has non-null authentication, phase and manual-key parts even when the map
        // is empty.
        var ipSecRule = new IPSecRule();
        var localAuth = new IPSecAuthentication();
        var remoteAuth = new IPSecAuthentication();
        var ikePhase1 = new IPSecIKE1();
        var ikePhase2 = new IPSecIKE2();
        var manualKey = new IPSecManualKey();

        ipSecRule.LocalAuthentication = localAuth;
        ipSecRule.RemoteAuthentication = remoteAuth;
        ipSecRule.IkePhase1 = ikePhase1;
        ipSecRule.IkePhase2 = ikePhase2;
        ipSecRule.ManualKey = manualKey;

        // Return an property with default values if nothing is selected
        if (ipSecRuleValue.Count == 0)
        {
            return ipSecRule;
        }

        // Assign received values to empty properties
        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(1, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(1, index)] as string;
            ipSecRule.EnableMode = ConvertValue(value, SettingKind.OnOff, ConversionMode.Reverse, index, 1);
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(2, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(2, index)] as string;
            // For this and similar text settings an empty string is turned into null, while the
            // addresses, IDs and shared keys below keep an empty string exactly as sent.
            ipSecRule.KeyManagementType = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(3, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(3, index)] as string;
            ipSecRule.CapsulationMode = ConvertValue(value, SettingKind.Capsulation, ConversionMode.Reverse, index, 3);
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(4, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(4, index)] as string;
            ipSecRule.IPMode = ConvertValue(value, SettingKind.IpMode, ConversionMode.Reverse, index, 4);
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(5, index)))
        {
            ipSecRule.IPv4Address = ipSecRuleValue[IPSecRuleSetting(5, index)] as string;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(6, index)))
        {
            ipSecRule.SubnetMask = ipSecRuleValue[IPSecRuleSetting(6, index)] as string;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(7, index)))
        {
            ipSecRule.IPv6Address = ipSecRuleValue[IPSecRuleSetting(7, index)] as string;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(8, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(8, index)] as string;
            // An empty or non-text prefix is left absent (null); other text that cannot be parsed
            // becomes 0, after logging.
            ipSecRule.Prefix = string.IsNullOrEmpty(value) ? null : (int?)ConvertValueToUint(value);
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(9, index)))
        {
            ipSecRule.RemotePeerAddress = ipSecRuleValue[IPSecRuleSetting(9, index)] as string;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(10, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(10, index)] as string;
            localAuth.AuthenticationMode = ConvertValue(value, SettingKind.AuthenticationMode, ConversionMode.Reverse, index, 10);
            ipSecRule.LocalAuthentication = localAuth;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(11, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(11, index)] as string;
            // LocalAuthentication is the localAuth object attached at the start, so this write
            // lands on the same object that setting 10 updated.
            ipSecRule.LocalAuthentication.IdType = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(12, index)))
        {
            ipSecRule.LocalAuthentication.Id = ipSecRuleValue[IPSecRuleSetting(12, index)] as string;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(13, index)))
        {
            ipSecRule.LocalAuthentication.SharedKey = ipSecRuleValue[IPSecRuleSetting(13, index)] as string;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(14, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(14, index)] as string;
            remoteAuth.AuthenticationMode = ConvertValue(value, SettingKind.AuthenticationMode, ConversionMode.Reverse, index, 14);
            ipSecRule.RemoteAuthentication = remoteAuth;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(15, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(15, index)] as string;
            ipSecRule.RemoteAuthentication.IdType = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(16, index)))
        {
            ipSecRule.RemoteAuthentication.Id = ipSecRuleValue[IPSecRuleSetting(16, index)] as string;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(17, index)))
        {
            ipSecRule.RemoteAuthentication.SharedKey = ipSecRuleValue[IPSecRuleSetting(17, index)] as string;
        }

        // These two locals are used first for phase 1 (settings 19 and 20) and then reset for
        // phase 2 (settings 24 and 25).
        string? hash = null;
        string? encryption = null;

        // Setting 19 is the encryption list and setting 20 the hash list, the same assignment
        // ipSecRuleValues uses.
        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(19, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(19, index)] as string;
            encryption = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(20, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(20, index)] as string;
            hash = string.IsNullOrEmpty(value) ? null : value;
        }
        
        // Initialize values
        ikePhase1 = (IPSecIKE1)IKE(ikePhase1, ikePhase2, hash, encryption, 
            IkeSelector.Phase1, IkeSelector.Unspecified, ConversionMode.Reverse, index)!;

        // The IKE call above replaced ikePhase1 with a new object, so the mode, Diffie-Hellman and
        // lifetime fields must be set after it; set earlier, they would be lost. Phase 1 Reverse
        // always returns an IPSecIKE1 here, which keeps the cast above valid.
        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(18, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(18, index)] as string;
            ikePhase1.IkePhase1Mode = ConvertValue(value, SettingKind.IkePhase1Mode, ConversionMode.Reverse, index, 18);
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(21, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(21, index)] as string;
            ikePhase1.DiffieHellmanMode = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(22, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(22, index)] as string;
            ikePhase1.LifeTime = string.IsNullOrEmpty(value) ? null : value;
        }
        
        // Attaches the rebuilt phase 1 object in place of the one created at the start.
        ipSecRule.IkePhase1 = ikePhase1;

        // Reset so that phase 1 lists do not carry into phase 2 when setting 24 or 25 is missing.
        hash = null;
        encryption = null;

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(24, index)))
        {
            // Unlike the other list settings, an empty string here is passed on unchanged rather
            // than turned into null.
            encryption = ipSecRuleValue[IPSecRuleSetting(24, index)] as string;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(25, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(25, index)] as string;
            hash = string.IsNullOrEmpty(value) ? null : value;
        }
        
        // Initialize values
        ikePhase2 = (IPSecIKE2)IKE(ikePhase1, ikePhase2, hash, encryption, 
            IkeSelector.Phase2, IkeSelector.Unspecified, ConversionMode.Reverse, index)!;

        // As with phase 1, these fields are set only after the IKE call has supplied the new
        // IPSecIKE2, so they are not overwritten.
        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(23, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(23, index)] as string;
            ikePhase2.ProtocolMode = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(26, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(26, index)] as string;
            ikePhase2.PFSMode = ConvertValue(value, SettingKind.OnOff, ConversionMode.Reverse, index, 26);
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(27, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(27, index)] as string;
            ikePhase2.DiffieHellmanMode = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(28, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(28, index)] as string;
            ikePhase2.LifetimeMeasurement = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(29, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(29, index)] as string;
            ikePhase2.SessionTime = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(30, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(30, index)] as string;
            ikePhase2.SessionDataSize = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(31, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(31, index)] as string;
            ikePhase2.ESN = ConvertValue(value, SettingKind.OnOff, ConversionMode.Reverse, index, 31);
        }

        ipSecRule.IkePhase2 = ikePhase2;

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(32, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(32, index)] as string;
            manualKey.ProtocolMode = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(33, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(33, index)] as string;
            manualKey.EncryptionMode = ConvertValue(value, SettingKind.EncryptionMode, ConversionMode.Reverse, index, 33);
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(34, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(34, index)] as string;
            manualKey.HashMode = ConvertValue(value, SettingKind.HashMode, ConversionMode.Reverse, index, 34);
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(35, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(35, index)] as string;
            manualKey.SpiFormat = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(36, index)))
        {
            // The format is taken from the raw setting 35 only when SpiFormat was set, so setting
            // 35 must be handled before 36 and 37. Without a format, ConvertSPI receives null and
            // returns null.
            var format = manualKey.SpiFormat != null ? ipSecRuleValue[IPSecRuleSetting(35, index)] as string : null;
            var value = ipSecRuleValue[IPSecRuleSetting(36, index)] as string;
            manualKey.SpiForInbound = ConvertSPI(format, value, IkeSelector.Inbound, index, ConversionMode.Reverse);
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(37, index)))
        {
            var format = manualKey.SpiFormat != null ? ipSecRuleValue[IPSecRuleSetting(35, index)] as string : null;
            var value = ipSecRuleValue[IPSecRuleSetting(37, index)] as string;
            manualKey.SpiForOutbound = ConvertSPI(format, value, IkeSelector.Outbound, index, ConversionMode.Reverse);
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(38, index)))
        {
            var value = ipSecRuleValue[IPSecRuleSetting(38, index)] as string;
            manualKey.KeyFormat = string.IsNullOrEmpty(value) ? null : value;
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(39, index)))
        {
            // KeyFormatKind.Hex.ToString() yields "Hex", so only that exact text upper-cases the
            // key, turning "ab12" into "AB12". Any other format, or none, stores the key as sent.
            if (manualKey.KeyFormat is { } format && format == KeyFormatKind.Hex.ToString())
            {
                manualKey.AuthenticationKeyForInbound = (ipSecRuleValue[IPSecRuleSetting(39, index)] as string)?.ToUpper();
            }
            else
            {
                manualKey.AuthenticationKeyForInbound = ipSecRuleValue[IPSecRuleSetting(39, index)] as string;
            }
            
        }
        
        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(40, index)))
        {
            // The outbound authentication key follows the same Hex upper-casing rule as the
            // inbound one.
            if (manualKey.KeyFormat is { } format && format == KeyFormatKind.Hex.ToString())
            {
                manualKey.AuthenticationKeyForOutbound = (ipSecRuleValue[IPSecRuleSetting(40, index)] as string)?.ToUpper();
            }
            else
            {
                manualKey.AuthenticationKeyForOutbound = ipSecRuleValue[IPSecRuleSetting(40, index)] as string;
            }
            
        }

        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(41, index)))
        {
            // The encryption keys follow the same Hex upper-casing rule as the authentication keys
            // above.
            if (manualKey.KeyFormat is { } format && format == KeyFormatKind.Hex.ToString())
            {
                manualKey.EncryptionKeyForInbound = (ipSecRuleValue[IPSecRuleSetting(41, index)] as string)?.ToUpper();
            }
            else
            {
                manualKey.EncryptionKeyForInbound = ipSecRuleValue[IPSecRuleSetting(41, index)] as string;
            }
            
        }
        
        if (ipSecRuleValue.ContainsKey(IPSecRuleSetting(42, index)))
        {
            if (manualKey.KeyFormat is { } format && format == KeyFormatKind.Hex.ToString())
            {
                manualKey.EncryptionKeyForOutbound = (ipSecRuleValue[IPSecRuleSetting(42, index)] as string)?.ToUpper();
            }
            else
            {
                manualKey.EncryptionKeyForOutbound = ipSecRuleValue[IPSecRuleSetting(42, index)] as string;
            }
            
        }

        ipSecRule.ManualKey = manualKey;

        // Any field whose setting was missing keeps the default value of its type.
        return ipSecRule;
    }

    #endregion

    #region Settings converting (DLL <-> UI)

    #region Conversion dictionaries

    /// <summary>
    /// Value list per device setting.
    /// All GUI to DLL, and vice-versa, conversions (translations) happen here.
    /// Ensure new values are added in both Key to Value direction for GUI to DLL
    /// and in the inverse direction for DLL to GUI conversions.
    /// </summary>
    private static readonly Dictionary<SettingKind, Dictionary<string, string>>
        Dictionaries = new()
    {
        {
            SettingKind.OnOff, new Dictionary<string, string>
            {
                {"ON", "On"},
                {"OFF", "Off"}
            }
        },
        {
            SettingKind.Capsulation, new Dictionary<string, string>
            {
                {"TUNNEL", "Tunnel"},
                {"TRANSPORT", "Transport"}
            }
        },
        {
            SettingKind.IpMode, new Dictionary<string, string>
            {
                {"IPV4", "IPv4"},
                {"IPV6", "IPv6"}
            }
        },
        {
            SettingKind.AuthenticationMode, new Dictionary<string, string>
            {
                {"PRE_SHARED", "Pre-shared key"},
                {"CERTIFICATE", "Certificates"}
            }
        },
        {
            SettingKind.IkePhase1Mode, new Dictionary<string, string>
            {
                {"DEFAULT", "Main mode"},
                {"ADVANCED", "Aggressive mode"}
            }
        },
        {
            SettingKind.HashMode, new Dictionary<string, string>
            {
                {"MD5", "MD5"},
                {"SHA1", "SHA-1"},
                {"SHA256", "SHA-256"},
                {"SHA384", "SHA-384"},
                {"SHA512", "SHA-512"},
                {"AES_XCBC", "AES-XCBC"}
            }
        },
        {
            SettingKind.EncryptionMode, new Dictionary<string, string>
            {
                {"NONE", "None"},
                {"_3DES", "3DES"},
                {"AES", "AES-CBC-128"},
                {"AES_CBC_192", "AES-CBC-192"},
                {"AES_CBC_256", "AES-CBC-256"}
            }
        }
    };

    /// <summary>
    /// One enum serves three roles: the algorithm group (Hash, Encryption), the IKE phase (Phase1,
    /// Phase2) and the SPI direction (Inbound, Outbound, used only in log text). Unspecified is
    /// passed in Reverse mode, where IKE does not read the group.
    /// </summary>
    private enum IkeSelector
    {
        Hash,
        Encryption,
        Phase1,
        Phase2,
        Inbound,
        Outbound,
        Unspecified
    }

    /// <summary>
    /// Its only member, converted with ToString, gives the key-format text that triggers
    /// upper-casing in CreateIPSecRule.
    /// </summary>
    private enum KeyFormatKind { Hex }

    #endregion

    #endregion

    #region Helper methods

    /// <summary>
    /// Create the setting code of an IPSec rule
    /// </summary>
    /// <param name="instance">Rule</param>
    /// <returns>Full setting code</returns>
    private static int IPSecRuleSetting(int instance)
    {
        // Outer code for a whole rule, so rule 1 gives 1022401. A one-argument call binds to this
        // overload, because C# prefers a candidate that needs no default argument over the
        // two-parameter one.
        return 1022400 + instance;
    }

    /// <summary>
    /// Create an IPSec rule setting
    /// </summary>
    /// <param name="setting">Setting number</param>
    /// <param name="instance">Rule</param>
    /// <returns>Full setting code</returns>
    private static int IPSecRuleSetting(int setting, int instance = 0)
    {
        // Inner code: setting 36 for rule 4 gives 102240000 + 3600 + 4 = 102243604. The instance
        // sits in the last two digits, so codes stay distinct only while instance is below 100;
        // the default 0 gives the bare setting code.
        return 102240000 + (setting * 100) + instance;
    }

    /// <summary>
    /// Convert a <see cref="string"/> value into <see cref="uint"/> value
    /// </summary>
    /// <param name="value">Value to convert</param>
    /// <returns>Converted value</returns>
    private uint ConvertValueToUint(string? value)
    {
        // On failure TryParse leaves valueUint at 0, so text such as "24a" or "-1" is logged and 0
        // is returned instead of an error.
        if (!uint.TryParse(value, out var valueUint))
        {
            Logger.LogError("ConvertValueToUint(): IPSec rule cannot convert \"" + value + "\" to uint");
        }

        return valueUint;
    }

    /// <summary>
    /// Convert <see cref="string"/> value into Hexadecimal <see cref="string"/> value
    /// </summary>
    /// <param name="value">Value to convert</param>
    /// <returns>Converted value</returns>
    private string? ConvertDecToHex(string value)
    {
        try
        {
            // Convert.ToInt32 throws on non-numeric or out-of-range text, and the catch turns that
            // into null. The "X" format gives upper-case digits with no prefix or padding, so 10
            // becomes "A".
            var result = Convert.ToInt32(value);

            return result.ToString("X");
        }
        catch
        {
            Logger.LogError("ConvertDecToHex(): IPSec rule cannot convert \"" + value + "\" to hexadecimal");

            return null;
        }
    }

    /// <summary>
    /// Convert Hexadecimal <see cref="string"/> value into decimal <see cref="string"/> value
    /// </summary>
    /// <param name="value">Value to convert</param>
    /// <returns>Converted value</returns>
    private string? ConvertHexToDec(string value)
    {
        // HexNumber accepts upper- or lower-case digits without a "0x" prefix, so "ff" gives "255"
        // and "0xff" fails and returns null.
        if (!int.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out var hexValue))
        {
            Logger.LogError("ConvertHextoDec(): IPSec rule cannot convert " + value + " to decimal");

            return null;
        }

        return hexValue.ToString();
    }
    
    #endregion
}
