/*
 * Defines a contract that turns an import result and user language into a stream.
 */
using System.IO;
using VELRITIX.Utility.DomainModel.ImportMinezo;

namespace VELRITIX.Service.ImportMinezo.Service.Report
{
    interface IImportMinezoResultFileGenerator
    {
        Stream Generate(ImportResult importResult, string userLanguage);
    }
}
