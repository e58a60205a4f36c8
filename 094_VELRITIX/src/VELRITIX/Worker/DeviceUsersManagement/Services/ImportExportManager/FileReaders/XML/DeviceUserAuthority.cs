namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML
{
    /// <summary>
    /// A device user's authority as the device stores it (UserAuthority): 0 a plain user, 1 an
    /// administrator (see DeviceUserMapper).
    /// </summary>
    public enum DeviceUserAuthority : ushort
    {
        User = 0,
        Administrator = 1
    }
}
