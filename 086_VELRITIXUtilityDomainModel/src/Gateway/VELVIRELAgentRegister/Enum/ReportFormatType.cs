/*
 * Report file formats: TEXT 0, HTML 1, ZIP 2.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum
{
    public enum ReportFormatType
    {
        TEXT,
        HTML,
        ZIP
    }
}
