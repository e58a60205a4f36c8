/*
 * Import service contract: upload a file, start an import from its file id, render a task's
 * result, and check for devices.
 */
using Microsoft.AspNetCore.Http;
using System.IO;
using System.Threading.Tasks;

namespace VELRITIX.Service.ImportMinezo.Service.Abstract
{
    public interface IImportMinezoService
    {
        Task<int?> StartImport(string fileId, string createdByUserLogin);
        Task<string> UploadFile(IFormFile file);
        Task<Stream> GenerateResult(int taskId, string userLanguage);
        public bool DevicesExists();
    }
}
