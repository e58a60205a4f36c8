/*
 * Contract for packing a submit model for several device ids into a zip export and parsing a zip
 * stream back into a submit model.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using System.IO;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.ZIP
{
    public interface IUserManagementZipService
    {
        ExportFileProperties CreateZipFile(string[] deviceIds, SubmitModel model);

        SubmitModel ParseZipFile(Stream zipArchive);
    }
}
