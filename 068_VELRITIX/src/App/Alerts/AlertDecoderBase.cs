using System;
using System.Collections.Generic;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Abstract;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

/// <summary>
///     Base decoder. Maps a device alert of one alert code to a decoded alert through
///     group/index, group and index tables, falling back to a default decoded alert.
/// </summary>
internal abstract class AlertDecoderBase : IAlertsDecoder
{
    /// <summary>
    /// Valid index range for the training-mode group is 2 to 12 inclusive, used by
    /// GetTotalParameter.
    /// </summary>
    protected const int MinGroupSixIndex = 2;
    protected const int MaxGroupSixIndex = 12;
    /// <summary>
    /// Valid index range for the input group is 2 to 8 inclusive; such indexes are reported shifted
    /// down by one.
    /// </summary>
    protected const int MinGroupEightIndex = 2;
    protected const int MaxGroupEightIndex = 8;

    private readonly DecodedAlert _defaultAlert;
    private readonly AlertCode _alertCode;

    /// <summary>
    ///     Constructor. Initialize alert code and default decoded alert.
    /// </summary>
    /// <param name="alertCode">Alert code handled by this decoder.</param>
    /// <param name="commonAlert">Decoded alert returned when no table matches.</param>
    public AlertDecoderBase(AlertCode alertCode, DecodedAlert commonAlert)
    {
        _alertCode = alertCode;
        _defaultAlert = commonAlert;
    }

    public DecodedAlert DecodeAlert(DeviceAlert alertEntry, MappingAlertParameters parameters)
    {
        if (alertEntry == null)
        {
            throw new ArgumentNullException(nameof(alertEntry));
        }

        // Each decoder handles only its own alert code and returns NotDecoded for any other, so
        // callers can offer one alert to several decoders.
        if (alertEntry.Code != _alertCode)
        {
            return DecodedAlert.NotDecoded;
        }

        return ResolveAlert(alertEntry, parameters);
    }

    /// <summary>
    ///     Get alert code parameter from an '<see cref="DeviceAlert" />' value.
    /// </summary>
    /// <param name="alert">'<see cref="DeviceAlert" />' value.</param>
    /// <returns>Alert code parameter extracted</returns>
    public virtual string GetTotalParameter(DeviceAlert alert)
    {
        switch (alert.Group)
        {
            case AlertGroup.AlertTrainingMode:
                if (alert.GroupIndex >= MinGroupSixIndex && alert.GroupIndex <= MaxGroupSixIndex)
                {
                    return alert.GroupIndex.ToString();
                }

                break;
            case AlertGroup.Input:
                if (alert.GroupIndex >= MinGroupEightIndex && alert.GroupIndex <= MaxGroupEightIndex)
                {
                    // Input indexes are reported one lower, e.g. group index 5 gives "4" and 2
                    // gives "1".
                    return (alert.GroupIndex - 1).ToString();
                }

                break;
        }

        return null;
    }

    protected virtual DecodedAlert ResolveAlert(DeviceAlert alertEntry, MappingAlertParameters parameters)
    {
        // A table chosen from the parameters takes precedence; when it gives null the fixed
        // group/index table is used instead.
        var indexedMappings = SelectIndexedMappings(parameters) ?? GetIndexedMappings();
        // Lookup order is group plus index, then group alone, then index alone, then the default
        // alert; the first match wins.
        if (indexedMappings != null && indexedMappings.ContainsKey(alertEntry.Group))
        {
            var groupAlerts = indexedMappings[alertEntry.Group];
            if (groupAlerts.ContainsKey(alertEntry.GroupIndex))
            {
                return groupAlerts[alertEntry.GroupIndex];
            }
        }

        // A group entry catches every index of that group not found above, so the index-only table
        // is never reached for that group.
        var groupMappings = GetGroupMappings();
        if (groupMappings != null && groupMappings.ContainsKey(alertEntry.Group))
        {
            return groupMappings[alertEntry.Group];
        }

        var indexMappings = GetIndexMappings();
        if (indexMappings != null && indexMappings.ContainsKey(alertEntry.GroupIndex))
        {
            return indexMappings[alertEntry.GroupIndex];
        }

        return _defaultAlert;
    }

    protected virtual IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetIndexedMappings()
    {
        return null;
    }

    protected virtual IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> SelectIndexedMappings(MappingAlertParameters parameters)
    {
        return null;
    }

    protected virtual IDictionary<AlertGroup, DecodedAlert> GetGroupMappings()
    {
        return null;
    }

    protected virtual IDictionary<int, DecodedAlert> GetIndexMappings()
    {
        return null;
    }
}
