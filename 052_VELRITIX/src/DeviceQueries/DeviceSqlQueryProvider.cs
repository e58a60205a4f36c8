/*
 * Supplies the SQL text for a device's simple login keys: reading key details, reading passwords
 * for chosen ids, inserting one key, and deleting all of a device's keys. Every statement is
 * limited to one device by @deviceId, so callers must always bind it. The details query leaves out
 * login_password, so passwords are read only through the separate password query.
 */
using System.Data.Common;

using OBROVIK.DataAccess.DbController.Abstract;
using DeviceQueries2;

namespace DeviceQueries
	{
    internal sealed partial class DeviceSqlQueryProvider : QueryProviderBase, IMsSqlQueryProviderType
        {
        public override string SelectSimpleLoginKeysSql()
            {
            return
            @"
            SELECT [id]
                  ,[icon_id]
                  ,[name]
                  ,[authentication_mode]
                  ,[login_user_name]
                  ,[login_user_name_id]
                  ,[is_password_login]
                  ,[is_local_default_admin] FROM [dbo].[DeviceSimpleLoginKey] WHERE [device_id] = @deviceId";
            }

        public override string SelectSimpleLoginKeyPasswordsSql()
            {
            // @ids sits inside IN (...), and a single scalar parameter there compares as one
            // value, so the caller must bind or expand it to get a list.
            return
            @"
            SELECT [id]
                  ,[login_password]
            FROM [DeviceSimpleLoginKey] WHERE [device_id] = @deviceId AND [id] in (@ids)";
            }

        public override string InsertSimpleLoginKeySql()
            {
            // The caller supplies all ten values, including the key's id. @deviceId is camel case,
            // while the other parameter names copy their column names.
            return
            @"
                INSERT INTO [dbo].[DeviceSimpleLoginKey]
                   ([device_id]
                   ,[id]
                   ,[icon_id]
                   ,[name]
                   ,[authentication_mode]
                   ,[login_user_name]
                   ,[login_password]
                   ,[login_user_name_id]
                   ,[is_password_login]
                   ,[is_local_default_admin])
                VALUES
                   (@deviceId
                   ,@id
                   ,@icon_id
                   ,@name
                   ,@authentication_mode
                   ,@login_user_name
                   ,@login_password
                   ,@login_user_name_id
                   ,@is_password_login
                   ,@is_local_default_admin)";
            }

        public override string DeleteSimpleLoginKeysSql()
            {
            // Removes every key row of the device, including its stored passwords.
            return "DELETE FROM DeviceSimpleLoginKey WHERE device_id = @deviceId";
            }
        }
    }
