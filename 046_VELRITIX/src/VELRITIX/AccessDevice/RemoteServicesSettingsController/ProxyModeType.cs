/*
 * Three proxy modes; SameForAllProtocols and PerProtocol are aliases of OnSame (1) and OnDifferent
 * (2).
 */
namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    public enum ProxyModeType {
        Off,
        OnSame,
        OnDifferent,
        SameForAllProtocols = OnSame,
        PerProtocol = OnDifferent
    }
}
