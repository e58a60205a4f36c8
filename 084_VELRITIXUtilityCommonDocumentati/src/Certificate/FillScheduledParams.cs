/*
 * Gives certificate task examples the same placeholder task fields: not a modification, the name
 * "string" and id zero.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement;

namespace VELRITIX.Utility.Common.DocumentationExamples.Certificate;

public static class FillScheduledParams
{
    public static void FillParams(CertificateManagementTask result)
    {
        result.ModifyTask = false;
        result.TaskName = "string";
        result.TaskId = 0;
    }
}
