/*
 * Sends each parsed insert row to the device, user, user-role or app-setting mapper by its table
 * name, and all of them fill one ParseInfo. Rows from other tables are dropped. Two finishing
 * steps run only after the whole list has been read.
 */
using VELRITIX.Utility.DomainModel.ImportMinezo;
using VELRITIX.Worker.ImportMinezo.Service.Models;
using System.Collections.Generic;

namespace VELRITIX.Worker.ImportMinezo.Service.Mapper;

internal class InsetToModelMapper
{
    /// <summary>
    /// These mappers are fields, and the user mapper keeps its user-id map between calls, so
    /// reusing this instance carries entries over from an earlier run.
    /// </summary>
    private UserToModelMapper userMapper = new UserToModelMapper();
    private DeviceToModelMapper deviceMapper = new DeviceToModelMapper();
    private AppSettingsToModelMapper appSettingsMapper = new AppSettingsToModelMapper();
    public ParseInfo MapFileds(List<InsertModel> parseResult)
    {
        var result = new ParseInfo();

        foreach(var insertStatment in parseResult)
        {
            // Device tables are checked first, and each handled row skips the later table checks.
            if (DeviceToModelMapper.DeviceTablesNamesForImport.Contains(insertStatment.Table))
            {
                deviceMapper.MapFileds(insertStatment.Table, insertStatment, result);
                continue;
            }

            if (insertStatment.Table == UserToModelMapper.MinezoUser)
            {
                userMapper.MapFileds(insertStatment, result);
                continue;
            }

            if (insertStatment.Table == UserToModelMapper.MinezoUserRole)
            {
                userMapper.MapRoleFileds(insertStatment, result);
            }

            if (insertStatment.Table == AppSettingsToModelMapper.MinezoAppSetting)
            {
                appSettingsMapper.MapFileds(insertStatment, result);
                continue;
            }
        }

        // Roles are set after the loop because role rows may come before or after the user rows
        // they refer to.
        userMapper.SetUserRole(result, parseResult);
        deviceMapper.MapFiledsFromList(result);

        return result;
    }

   
}
