/*
 * Declares an empty controller class with no members or behavior.
 */
namespace VELRITIX.Service.CertificateManagement.Controllers
{
    public class CertificateManagementEventController
    {
    }
}
