namespace OBROVIK.Utility.Common.License.Configuration
{
    /// <summary>
    /// Configuration of the licence server connection, registered beside
    /// <see cref="OBROVIK.Utility.Common.License.Abstract.IRemoteLicenseServer"/>. The stand-in
    /// server reads none, so no members are needed yet.
    /// </summary>
    public interface IConfigurationService
    {
    }
}
