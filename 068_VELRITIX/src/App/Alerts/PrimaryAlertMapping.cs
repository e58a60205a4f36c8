/*
 * Sets up decoding of FreeMemoryLimitReached, whose common alert is InsufficientDeviceMemory,
 * through three tables handed to AlertDecoderBase by overrides. One is keyed by group and then
 * subcode, one by group alone, and one by subcode alone.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace App.Alerts;

internal sealed class PrimaryAlertMapping() : AlertDecoderBase(
    alertCode: AlertCode.FreeMemoryLimitReached,
    commonAlert: DecodedAlert.InsufficientDeviceMemory)
{
    private const int MemorySubcode = 2;
    private const int BandSubcode = 1;
    private const int UnclassifiedSubcode = -1;
    private const int ExtendedMemorySubcode = 7;

    /// <summary>
    /// The same subcode means different things per group. Subcode 1 gives job memory in Section8
    /// but band memory in Section6, while in Section9 subcodes 2 and 7 both give raster memory.
    /// </summary>
    private readonly IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> _mappedAlerts =
        new Dictionary<AlertGroup, IDictionary<int, DecodedAlert>>
        {
            {
                AlertGroup.Section8,
                new Dictionary<int, DecodedAlert>
                {
                    { BandSubcode, DecodedAlert.InsufficientJobMemory }
                }
            },
            {
                AlertGroup.Section9,
                new Dictionary<int, DecodedAlert>
                {
                    { MemorySubcode, DecodedAlert.InsufficientRasterMemory },
                    { ExtendedMemorySubcode, DecodedAlert.InsufficientRasterMemory }
                }
            },
            {
                AlertGroup.Section6,
                new Dictionary<int, DecodedAlert>
                {
                    { BandSubcode, DecodedAlert.InsufficientBandMemory }
                }
            }
        };
        
    /// <summary>
    /// Group-only entries: Section8 gives page memory and Section6 gives image memory. Section9 has
    /// no entry in this table.
    /// </summary>
    private readonly IDictionary<AlertGroup,DecodedAlert> _alertGroupMappings = 
        new Dictionary<AlertGroup, DecodedAlert>
        {
            { AlertGroup.Section8, DecodedAlert.InsufficientPageMemory },
            { AlertGroup.Section6, DecodedAlert.InsufficientImageMemory }
        };
    
    /// <summary>
    /// Keyed by subcode alone, with no group, so -1 maps to BandIsTooWide whatever the alert group.
    /// </summary>
    private readonly IDictionary<int, DecodedAlert> _unspecifiedMappings = 
        new Dictionary<int, DecodedAlert>
        {
            { UnclassifiedSubcode, DecodedAlert.BandIsTooWide }
        };
    
    /// <summary>
    /// Each override returns the field instance itself rather than a copy, so the tables are shared
    /// by every caller.
    /// </summary>
    protected override IDictionary<AlertGroup, DecodedAlert> GetGroupMappings() => _alertGroupMappings;
    protected override IDictionary<AlertGroup, IDictionary<int, DecodedAlert>> GetIndexedMappings() => _mappedAlerts;
    protected override IDictionary<int, DecodedAlert> GetIndexMappings() => _unspecifiedMappings;
}
