/*
 * Names the numeric component type codes reported in firmware information. Each member's value is
 * the code itself, so the values must stay exactly as assigned. Casting a reported code that is
 * not listed here gives an enum value with no name.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core
{
    /// <summary>
    /// Component type codes of kmFirmwareInfoType (the FWTYPE_ codes of FirmwareInfoOp).
    /// </summary>
    public enum FirmwareInfo
    {
        EXIT1Finisher1000 = 8,
        EXIT1Finisher3000 = 9,
        EXIT1Finisher3000sub = 10,
        EXIT1Feeder500 = 12,
        EXIT1Feeder3000 = 13,
        EXIT1Duplexdp1 = 14,
        EXIT1Duplexdp2 = 15,
        CFax1 = 16,
        CFax2 = 17,
        EXIT1Finisher3000bookletExit = 20,
        Sub1CPhaltirdge = 21,
        Sub2CPhaltirdge = 24,
        CEngineIo = 28,
        CEngineLsu = 29,
        CEngineFuser = 30,
        CBridgeUnit = 31,
        CPhaltirdge1 = 33,
        CPhaltirdge2 = 34,
        EXIT1Finisher4000booklet = 41,
        ECM = 49,
        EXIT1Finisher300inner = 50,
        EXIT1Feeder = 51,
        EXIT1Finisher = 52,
        EXIT1Finisher4000sub = 63,
        AISUP = 71,
        Side2Drsm = 72,
        ConfiDenm = 74,
        Sub1CPhaltirdgeDust = 76,
        Sub2CPhaltirdgeDust = 77
    }
}
