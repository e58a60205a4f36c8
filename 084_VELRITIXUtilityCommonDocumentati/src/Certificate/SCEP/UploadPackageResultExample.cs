/*
 * Returns a sample package upload result made of a package id and the name of the uploaded file,
 * with all values fixed.
 */
using VELRITIX.Utility.DomainModel.SCEPCertificates.Package;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Certificate.SCEP;

public sealed class UploadPackageResultExample : IProvideExamples
{
    public object GetExamples()
    {
        return new UploadPackageResult
        {
            PackageId = "1baec559-1eb8-46dd-90e8-88b32b73db2b",
            FileName = "test.pfx",
        };
    }
}
