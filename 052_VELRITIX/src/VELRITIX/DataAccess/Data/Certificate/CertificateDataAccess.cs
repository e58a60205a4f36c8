/*
 * Reads and writes certificate and protocol-constraint data per device. Each method opens and
 * disposes its own controller, binds parameters and runs one statement from a query provider fixed
 * per instance.
 */
using System;
using System.Data;
using DeviceQueries2;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Certificate.Query;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;

namespace VELRITIX.DataAccess.Data.Certificate;

public sealed class CertificateDataAccess : BaseDataAccess, ICertificateDataAccess
{
    #region Instance Variables

    /// <summary>
    /// Chosen once in the constructor from Settings, so the SQL dialect stays fixed for the life of
    /// the instance.
    /// </summary>
    private readonly QueryProvider _queryProvider;

    #endregion Instance Variables

    #region Constructors

    public CertificateDataAccess ()
    {
        _queryProvider = DatabaseFactory
                             .CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider> (Settings);
    }

    #endregion Constructors

    #region Implementation of ICertificateDataAccess

    /// <summary>
    /// The as cast turns any non-string scalar, including null or DBNull, into null, so null means
    /// the content is absent or not text.
    /// </summary>
    public string GetCertificateContent (string deviceId, string certificateNumber)
    {
        string content;

        using(var dbController = DatabaseFactory.CreateController (Settings, ConnectionString))
        {
            var parameters = ParameterBuilder.CreateCertificateParameters (dbController, deviceId, certificateNumber);
            content = dbController.ExecuteScalar (_queryProvider.SelectCertificateContent, parameters) as string;
        }

        return content;
    }

    public AvailableProtocolsConstraints GetProtocolsConstraints (string deviceId)
    {
        AvailableProtocolsConstraints availableProtocolsConstraints;

        using(var dbController = DatabaseFactory.CreateController (Settings, ConnectionString))
        {
            var parameters = ParameterBuilder.CreateDeviceParameters (dbController, deviceId);

            // Select runs this delegate on the reader of the query result; how rows become the
            // constraints object is decided by ProtocolsConstraintReader.
            Func<IDataReader, AvailableProtocolsConstraints> reader = ProtocolsConstraintReader.ReadProtocolsConstraints;
            availableProtocolsConstraints = dbController.Select (_queryProvider.GetProtocolsConstraints, parameters, reader);
        }

        return availableProtocolsConstraints;
    }

    /// <summary>
    /// A single statement performs both insert and update, so each dialect's query text must handle
    /// both a new and an existing device.
    /// </summary>
    public void InsertOrUpdateProtocolConstraints (string deviceId, AvailableProtocolsConstraints constraints)
    {
        using(var dbController = DatabaseFactory.CreateController (Settings, ConnectionString))
        {
            var parameters = ParameterBuilder.CreateProtocolsConstraintParameters (dbController, deviceId, constraints);
            dbController.ExecuteNonQuery (_queryProvider.InsertOrUpdateProtocolConstraints, parameters);
        }
    }

    /// <summary>
    /// Same pattern as the certificate read, keyed by task id; a non-string result comes back as
    /// null.
    /// </summary>
    public string GetJsonResultFromOperation (Int32 taskId)
    {
        string Json;

        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = ParameterBuilder.CreateTaskParameters(dbController, taskId);

            Json = dbController.ExecuteScalar(_queryProvider.SelectJsonResult,
                                                  parameters) as string;
        }

        return Json;
    }

    #endregion
}
