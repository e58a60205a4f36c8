/*
 * Turns the parsed INSERT statements into one ParseInfo by sending each statement, by its table
 * name, to the device, user or settings mapper, which all write into the same ParseInfo.
 * Statements for any other table are dropped. Role assignment and toner-level assignment run only
 * after the whole pass, so they see every mapped record.
 */
using VELRITIX.Utility.DomainModel.ImportMinezo;
using VELRITIX.Worker.ImportMinezo.Service.Mapper;
using System.Collections.Generic;

namespace SqlImport
{
    internal class ImportModelBuilder
    {
        private UserMapper _userMapper = new UserMapper();
        private DeviceToModelMapper _deviceMapper = new DeviceToModelMapper();
        private SettingsMapper _settingsMapper = new SettingsMapper();

        public ParseInfo Build(List<InsertStatement> sqlList)
        {
            var parseInfo = new ParseInfo();

            foreach (var command in sqlList)
            {
                // The device table set is checked first, so a table named in it never reaches the
                // user or settings branches.
                if (DeviceToModelMapper.DeviceTablesNamesForImport.Contains(command.TableName))
                {
                    _deviceMapper.MapDeviceRecord(command.TableName, command, parseInfo);
                }
                else if (command.TableName == "fwk_user")
                {
                    _userMapper.MapUser(command, parseInfo);
                }
                else if (command.TableName == "fwk_user_role")
                {
                    _userMapper.MapUserRole(command, parseInfo);
                }
                else if (command.TableName == SettingsMapper.AppSettingTable)
                {
                    _settingsMapper.MapSetting(command, parseInfo);
                }
            }

            // Role assignment receives the full statement list again, not only the ParseInfo built
            // so far.
            _userMapper.AssignUserRoles(parseInfo, sqlList);
            _deviceMapper.AssignTonerLevels(parseInfo);

            return parseInfo;
        }
    }
}
