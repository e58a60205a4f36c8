/*
 * Maps device setting choices to the integer values they carry. Many are on/off pairs, each with
 * its own coding, such as 0/1, 1/0, 1/2 and 3/4, and the two unit enums are coded 3/4. A member
 * without an explicit value is one more than the one before it, or 0 if it comes first, so
 * DrdPattern runs from 1 to 4 and FaceDown is 4.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    internal enum ConnectionMode
    {
        Manage,
        Monitor
    }

    internal enum CopyMTypeEnabled
    {
        Disabled,
        Enabled
    }

    internal enum CustomSizeUnit
    {
        tenThousandthsOfInches = 3,
        micrometers = 4,
    }

    internal enum DhcpBootp
    {
        OFF = 1,
        ON = 2,
    }

    internal enum DrdPattern
    {
        DRD1 = 1,
        DRD2,
        DRD3,
        DRD4
    }

    internal enum FaxForwardFileFormat
    {
        PDF = 1,
        TIFF = 2,
    }

    internal enum FaxForwardTime
    {
        Time,
        AllDay
    }

    internal enum FaxReceiveReduction
    {
        Reduction = 1,
        IdenticalDimensioned = 2,
    }

    /// <summary>
    /// No member is 0, yet an unassigned field of this type defaults to 0, which names no member
    /// here.
    /// </summary>
    internal enum FaxTti
    {
        On = 3,
        Off = 4
    }

    internal enum FaxTtiPosition
    {
        Outside,
        Inside
    }

    internal enum IFaxTti
    {
        On = 3,
        Off = 4
    }

    internal enum IFaxTtiPosition
    {
        Outside,
        Inside
    }

    internal enum NotContracted0Contracted1
    {
        NotContracted,
        Contracted
    }

    internal enum ON3OFF4
    {
        ON = 3,
        OFF = 4,
    }

    /// <summary>
    /// On is 0 here, the reverse of On1Off0Enum, where On is 1.
    /// </summary>
    internal enum On0Off1Enum
    {
        On,
        Off
    }

    internal enum On1Off0Enum
    {
        On = 1,
        Off = 0,
    }

    internal enum On1Off0Enum2UserOperation
    {
        On = 1,
        Off = 0,
        UserOperationOnly = 2,
    }

    /// <summary>
    /// OFF is 1 and ON is 2 here, as in DhcpBootp and the SNMPv3 mode enums.
    /// </summary>
    internal enum On2Off1Enum
    {
        OFF = 1,
        ON = 2
    }

    internal enum On3Off4Enum
    {
        On = 3,
        Off = 4,
    }

    internal enum OriginalSizeUnit
    {
        tenThousandthsOfInches = 3,
        micrometers = 4,
    }

    internal enum OutputCollate
    {
        Off = 1,
        Collate
    }

    internal enum OutputOffset
    {
        Off,
        On
    }

    internal enum OutputOrientation
    {
        FaceUp = 3,
        FaceDown,
    }

    internal enum RegistrationStatus
    {
        Unregistered = 0,
        DeviceAgent = 1,
        MobileAgent = 2
    }

    internal enum Reject1Permit2Enum
    {
        Reject = 1,
        Permit
    }

    internal enum SnmpV3AuthenticationModeEnable
    {
        OFF = 1,
        ON = 2,
    }

    /// <summary>
    /// Unlike the other SNMPv3 enums, ON is 3 and OFF is 4.
    /// </summary>
    internal enum SnmpV3Enable
    {
        ON = 3,
        OFF = 4,
    }

    internal enum SnmpV3PrivacyModeEnable
    {
        OFF = 1,
        ON = 2,
    }

    internal enum SummerTimeSetting
    {
        Off = 0,
        On = 1,
    }
}
