/*
 * Turns one app-setting row, read through its type, name and value columns, into SMTP or security
 * settings on the shared ParseInfo. Email rows fill the SMTP fields by parameter name, and the
 * security row "protocol" sets the HTTPS flag. Rows of any other type or parameter change nothing.
 */
using VELRITIX.Utility.DomainModel.ImportMinezo;
using VELRITIX.Worker.ImportMinezo.Service.Models;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;

namespace VELRITIX.Worker.ImportMinezo.Service.Mapper;

internal class AppSettingsToModelMapper
{
    /// <summary>
    /// The logger is resolved from the IoC container on first use and logs under the worker
    /// service's category.
    /// </summary>
    private readonly Lazy<ILogger<ImportMinezoWorkerService>> lazyLogger = IoC.Instance().GetLazy<ILogger<ImportMinezoWorkerService>>();
    public ILogger<ImportMinezoWorkerService> log { get => lazyLogger.Value; }

    internal const string MinezoAppSetting = "fwk_app_setting";

    private const string AppSettingsType = "type";
    private const string AppSettingsEmailType = "email";

    private const string AppSettingsParameterName = "name";
    private const string AppSettingsParameterValue = "value";

    private const string AppSettingsSecurityType = "security";

    internal void MapFileds(InsertModel insertStatment, ParseInfo result)
    {
        var type = insertStatment.GetValueByKey<string>(AppSettingsType);
        var parameter = insertStatment.GetValueByKey<string>(AppSettingsParameterName);
        var value = insertStatment.GetValueByKey<string>(AppSettingsParameterValue);

        // After an email row is handled the method returns, so it never reaches the security
        // check; an unknown email parameter is ignored.
        if (type == AppSettingsEmailType)
        {
            switch (parameter)
            {
                case "smtp_server":
                    result.SmptpSettings.Address = value;
                    break;
                case "port_number":
                    // A value that does not parse leaves the previous port in place and only logs
                    // a warning.
                    if (int.TryParse(value, out var port))
                    {
                        result.SmptpSettings.Port = port;
                    }
                    else
                    {
                        log.LogWarning("MapFileds cannot parse port_number value={0}", value);
                    }
                    break;
                case "user_name":
                    // The user name is stored decrypted, while the password goes through
                    // ReEncryptField.
                    result.SmptpSettings.AuthenticationUserName = EncryptHelper.DecryptField(value, log);
                    break;
                case "password":
                    result.SmptpSettings.AuthenticationPassword = EncryptHelper.ReEncryptField(value, log);
                    break;
                case "from_email":
                    result.SmptpSettings.SenderAddress = value;
                    break;
            }

            return;
        }

        if (type == AppSettingsSecurityType && parameter == "protocol")
        {
            // Only the exact string "2" gives true, so "3", null or a missing value all give
            // false.
            result.SecuritySettings.IsHttps = value == "2";
        }
        
    }
}
