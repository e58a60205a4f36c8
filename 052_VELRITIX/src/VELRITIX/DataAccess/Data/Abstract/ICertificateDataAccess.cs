/*
 * Declares reads of a device certificate's content by certificate number, a get and an
 * insert-or-update of the device's protocol constraints, and a read of the JSON result string kept
 * for a task id.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement;

namespace VELRITIX.DataAccess.Data.Abstract;

public interface ICertificateDataAccess
{
    string GetCertificateContent(string deviceId, string certificateNumber);

    AvailableProtocolsConstraints GetProtocolsConstraints(string deviceId);

    void InsertOrUpdateProtocolConstraints(string deviceId, AvailableProtocolsConstraints constraints);

    string GetJsonResultFromOperation(int taskId);
}
