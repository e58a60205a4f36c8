/*
 * Contract for rendering an import result as a stream in a given language.
 */
using System.IO;
using VELRITIX.Utility.DomainModel.ImportMinezo;

namespace ImportResultRendering
{
    internal interface IImportResultGenerator
    {
        Stream Generate(ImportResult importResult, string userLanguage);
    }
}
