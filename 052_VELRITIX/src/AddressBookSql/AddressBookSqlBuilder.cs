/*
 * Builds SQL text for an address book stored per device. It holds fixed SELECT and DELETE
 * statements keyed by @deviceId, plus five static builders that generate one Firebird EXECUTE
 * BLOCK inserting many rows in a single command. Each builder starts from a header constant that
 * ends at the INSERT column list and holds an "@params" placeholder. It appends one SELECT ...
 * FROM RDB$DATABASE per row, joined by UNION ALL, and gathers a typed input declaration for each
 * value it uses. It then swaps the placeholder for those declarations and closes with end; callers
 * bind @device_id and index-suffixed parameters numbered from 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AddressBookSql
{
    /// <summary>
    /// クエリ取得インターフェイスです
    /// </summary>
    internal class AddressBookSqlBuilder
    {
        /// <summary>
        /// Get contact summaries
        /// </summary>
        internal const string GetContactSummaries = "SELECT \"device_id\",\r\n" +
                                                   "                                                       \"contact_id\" ,\r\n" +
                                                   "                                                       \"display_name\" ,\r\n" +
                                                   "                                                       \"mail_address\" ,\r\n" +
                                                   "                                                       \"smb_host_name\" ,\r\n" +
                                                   "                                                       \"ftp_host_name\" ,\r\n" +
                                                   "                                                       \"fax_number\" ,\r\n" +
                                                   "                                                       \"inet_fax_address\"\r\n" +
                                                   "                                                FROM \"AddressBookIndividualContacts\" ";

        /// <summary>
        /// Get all groups
        /// </summary>
        internal const string GetAllGroups = "SELECT * FROM \"AddressBookIndividualGroups\" ";

        //=============================================================================
        /// <summary>
        /// 宛先情報取得クエリです
        /// </summary>
        internal const string SelectKeys = "SELECT * FROM \"AddressBookIndividualKeys\" WHERE \"device_id\" = @deviceId ORDER BY \"property_id\", \"key_id\" ASC";

        //=============================================================================
        /// <summary>
        /// 宛先情報挿入クエリです
        /// </summary>
        internal const string InsertKeys =
                    "INSERT INTO \"AddressBookIndividualKeys\"\r\n" +
                    "                                                            (\"device_id\"\r\n" +
                    "                                                            ,\"property_id\"\r\n" +
                    "                                                            ,\"key_id\"\r\n" +
                    "                                                            ,\"display_name\"\r\n" +
                    "                                                            ,\"indv_address_id\"\r\n" +
                    "                                                            ,\"address_type\") ";

        //=============================================================================
        /// <summary>
        /// 宛先情報削除クエリです
        /// </summary>
        internal const string DeleteKeys = "DELETE FROM \"AddressBookIndividualKeys\" WHERE \"device_id\" = @deviceId";

        //=============================================================================
        /// <summary>
        /// トランザクションでの delete statement
        /// </summary>
        internal const string DeleteContacts = "DELETE FROM \"AddressBookIndividualContacts\" WHERE \"device_id\" = @deviceId";

        //=============================================================================
        /// <summary>
        /// トランザクションでの delete statement
        /// </summary>
        public static string DeleteGroups = "DELETE FROM \"AddressBookIndividualGroups\" WHERE \"device_id\" = @deviceId";

        //=============================================================================
        /// <summary>
        /// トランザクションでの delete statement
        /// </summary>
        public static string DeleteProperties = "DELETE FROM \"AddressBookIndividualProperty\" WHERE \"device_id\" = @deviceId";

        //=============================================================================
        /// <summary>
        /// トランザクションでの delete statement
        /// </summary>
        public static string DeleteAccountsProperties = "DELETE FROM \"AddressBookIndividualAccounts\" WHERE \"device_id\" = @deviceId";

        /// <summary>
        /// get contact
        /// </summary>
        internal const string GetContact = "SELECT * FROM \"AddressBookIndividualContacts\"\r\n" +
                                                  "                                                    WHERE \"device_id\" = @deviceId\r\n" +
                                                  "                                                    AND \"contact_id\" = @contactId";

        /// <summary>
        /// GetGroup
        /// </summary>
        internal const string GetGroup = "SELECT * FROM \"AddressBookIndividualGroups\"\r\n" +
                                                  "                                                  WHERE \"device_id\" = @deviceId\r\n" +
                                                  "                                                  AND \"group_id\" = @groupId";

        /// <summary>
        /// Get contact
        /// </summary>
        internal const string GetContacts = "SELECT * FROM \"AddressBookIndividualContacts\" WHERE \"device_id\" = @deviceId ORDER BY \"property_id\", \"contact_id\" ASC";
        /// <summary>
        /// Get Group
        /// </summary>
        internal const string GetGroups = "SELECT * FROM \"AddressBookIndividualGroups\" WHERE \"device_id\" = @deviceId ORDER BY \"property_id\", \"group_id\" ASC";

        /// <summary>
        /// Get Property
        /// </summary>
        internal const string GetProperties = "SELECT * FROM \"AddressBookIndividualProperty\" WHERE \"device_id\" = @deviceId ORDER BY \"property_id\" ASC";

        /// <summary>
        /// Head of the query to add contacts in transaction
        /// </summary>
        internal const string AddContacts = "execute block (@params)\r\n" +
                                            "                                              as\r\n" +
                                            "                                              begin\r\n" +
                                            "                                              INSERT INTO \"AddressBookIndividualContacts\"\r\n" +
                                            "                                                    (\"device_id\",\t\t\r\n" +
                                            "                                                     \"property_id\",\t\t\t\t\r\n" +
                                            "                                                     \"contact_id\",\t\t\t\t\r\n" +
                                            "                                                     \"display_name\",\t\t\t\t\t\r\n" +
                                            "                                                     \"send_keisyou\",\t\t\t\t\t\r\n" +
                                            "                                                     \"display_name_kana\",\t\t\t\t\r\n" +
                                            "                                                     \"mail_address\",\t\t\t\t\t\r\n" +
                                            "                                                     \"company\",\t\t\t\t\r\n" +
                                            "                                                     \"department\",\t\t\t\t\r\n" +
                                            "                                                     \"recipient\",\t\t\t\t\r\n" +
                                            "                                                     \"smb_host_name\",\t\t\t\t\t\r\n" +
                                            "                                                     \"smb_path\",\t\t\t\t\t\t\r\n" +
                                            "                                                     \"smb_login\",\t\t\t\t\r\n" +
                                            "                                                     \"smb_password\",\t\t\t\t\r\n" +
                                            "                                                     \"smb_port\",\t\t\t\t\t\t\r\n" +
                                            "                                                     \"ftp_path\",\t\t\t\t\t\r\n" +
                                            "                                                     \"ftp_host_name\",\t\t\t\t\t\r\n" +
                                            "                                                     \"ftp_login\",\t\t\t\t\r\n" +
                                            "                                                     \"ftp_password\",\t\t\t\t\r\n" +
                                            "                                                     \"ftp_port\",\t\t\t\t\t\t\r\n" +
                                            "                                                     \"fax_number\",\t\t\t\t\r\n" +
                                            "                                                     \"fax_subaddress\",\t\t\t\t\r\n" +
                                            "                                                     \"fax_password\",\t\t\t\t\r\n" +
                                            "                                                     \"fax_speed\",\t\t\t\t\r\n" +
                                            "                                                     \"fax_ecm\",\t\t\t\t\t\t\r\n" +
                                            "                                                     \"fax_encrypt_key_number\",\t\t\r\n" +
                                            "                                                     \"fax_encryption\",\t\t\t\t\r\n" +
                                            "                                                     \"fax_encryption_box\",\t\t\r\n" +
                                            "                                                     \"fax_encrypt_box_id\",\t\t\t\r\n" +
                                            "                                                     \"ifax_address\",\t\t\t\t\r\n" +
                                            "                                                     \"ifax_mode\",\t\t\t\t\r\n" +
                                            "                                                     \"ifax_resolution\",\t\t\t\r\n" +
                                            "                                                     \"ifax_file_type\",\t\t\t\r\n" +
                                            "                                                     \"ifax_send_mode\",\r\n" +
                                            "                                                     \"ifax_paper_size\",\t\t\r\n" +
                                            "                                                     \"ifax_data_size\") ";

        /// <summary>
        /// Head of the query to add groups in transaction
        /// </summary>
        internal const string AddGroups = "execute block (@params)\r\n" +
                                          "                                              as\r\n" +
                                          "                                              begin\r\n" +
                                          "                                            INSERT INTO \"AddressBookIndividualGroups\"\r\n" +
                                          "                                                        (\"device_id\",\t\r\n" +
                                          "                                                        \"property_id\",\t\t\t\t\t\r\n" +
                                          "                                                        \"group_id\",\r\n" +
                                          "                                                        \"display_name\",\r\n" +
                                          "                                                        \"display_name_kana\",\r\n" +
                                          "                                                        \"id_ftp\", \t\r\n" +
                                          "                                                        \"id_smb\", \t\r\n" +
                                          "                                                        \"id_fax\", \t\r\n" +
                                          "                                                        \"id_mail\",\r\n" +
                                          "                                                        \"id_ifax\") ";

        /// <summary>
        /// Head of the query to add properties in transaction
        /// </summary>
        internal const string AddProperties = "execute block (@params)\r\n" +
                                              "                                              as\r\n" +
                                              "                                              begin\r\n" +
                                              "                                            INSERT INTO \"AddressBookIndividualProperty\"\r\n" +
                                              "                                                        (\"device_id\",\t\t\t\t\t\t\r\n" +
                                              "                                                        \"property_id\",\r\n" +
                                              "                                                        \"sharing\",\r\n" +
                                              "                                                        \"display_name\", \t\r\n" +
                                              "                                                        \"display_name_kana\") ";

        /// <summary>
        /// Head of the query to add property accounts in transaction
        /// </summary>
        internal const string AddAccountsProperties = "execute block (@params)\r\n" +
                                                      "                                                        as\r\n" +
                                                      "                                                        begin \r\n" +
                                                      "                                                        INSERT INTO \"AddressBookIndividualAccounts\"\r\n" +
                                                      "                                                            (\"device_id\",\r\n" +
                                                      "                                                             \"property_id\",\r\n" +
                                                      "                                                             \"account_id\") ";

        /// <summary>
        /// Head of the query to add local users in transaction
        /// </summary>
        internal const string InsertLocalUsers = "execute block (@params)\r\n" +
                                                 "                                              as\r\n" +
                                                 "                                              begin\r\n" +
                                                 "                                              INSERT INTO \"AddressBookIndividualUsers\" (\"device_id\",\r\n" +
                                                 "                                                                                \"login_name\",\r\n" +
                                                 "                                                                                \"login_user_name\",\r\n" +
                                                 "                                                                                \"property_id\",\r\n" +
                                                 "                                                                                \"user_id\",\r\n" +
                                                 "                                                                                \"login_user_name_kana\",\r\n" +
                                                 "                                                                                \"is_user_selected\") ";

        /// <summary>
        /// Get query to add contacts in transaction
        /// </summary>
        /// <param name="contactsCount"></param>
        /// <returns></returns>
        internal static string BuildAddContactsQuery(int contactsCount)
        {
            //query format -
            /*
                          execute block (@params)as
                          begin
                          INSERT INTO "AddressBookIndividualContacts" 
                                ("device_id",		
                                 "property_id",				
                                 "contact_id",					
                                .... etc )
                                SELECT @device_id, @property_id1, @contact_id1 ... etc, FROM RDB$DATABASE 
                                UNION ALL SELECT @device_id, @property_id2, @contact_id2, ... etc, FROM RDB$DATABASE 
                                UNION ALL SELECT @device_id, @property_id3, @contact_id3, ... etc, FROM RDB$DATABASE ;
                          end
            */

            var query = new StringBuilder(AddContacts);
            // Seeds the block's input list with the one device_id declaration that every row
            // shares. Each row's own declarations are added after it, each beginning with ", ", so
            // the list stays comma-separated without a leading or trailing comma.
            StringBuilder parameters = new StringBuilder("device_id varchar(64) = @device_id");
            // Row indices are 1-based and run up to contactsCount, so the first row's names end in
            // 1. A count of zero gives an empty range: no SELECT, no semicolon and only the
            // device_id declaration are produced, so the INSERT is complete only for a count of at
            // least one. Enumerable.Range throws ArgumentOutOfRangeException for a negative count.
            foreach (int index in Enumerable.Range(1, contactsCount))
            {
                // Each pass emits one SELECT of block variables, which yields exactly one row for
                // the INSERT. Its values are read with the colon prefix, the way block inputs are
                // referenced inside an EXECUTE BLOCK body.
                query.Append($"SELECT ");
                // The device value comes from the single shared :device_id input, so all rows in
                // the batch go to the same device.
                query.Append($":device_id,");
                // Values are matched to the AddContacts column list by position, not by name. The
                // order of these appends must stay in step with that header; moving one line
                // silently writes the value into a different column.
                query.Append($":property_id{index},");
                query.Append($":contact_id{index},");
                query.Append($":display_name{index},");
                query.Append($":send_keisyou{index},");
                query.Append($":display_name_kana{index},");
                query.Append($":mail_address{index},");
                query.Append($":company{index},");
                query.Append($":department{index},");
                query.Append($":recipient{index},");
                query.Append($":smb_host_name{index},");
                query.Append($":smb_path{index},");
                query.Append($":smb_login{index},");
                query.Append($":smb_password{index},");
                query.Append($":smb_port{index},");
                // ftp_path comes before ftp_host_name here, while the smb values put the host
                // before the path. The AddContacts header uses the same order, so the two must be
                // changed together.
                query.Append($":ftp_path{index},");
                query.Append($":ftp_host_name{index},");
                query.Append($":ftp_login{index},");
                query.Append($":ftp_password{index},");
                query.Append($":ftp_port{index},");
                query.Append($":fax_number{index},");
                query.Append($":fax_subaddress{index},");
                query.Append($":fax_password{index},");
                query.Append($":fax_speed{index},");
                query.Append($":fax_ecm{index},");
                query.Append($":fax_encrypt_key_number{index},");
                query.Append($":fax_encryption{index},");
                query.Append($":fax_encryption_box{index},");
                query.Append($":fax_encrypt_box_id{index},");
                query.Append($":ifax_address{index},");
                query.Append($":ifax_mode{index},");
                query.Append($":ifax_resolution{index},");
                query.Append($":ifax_file_type{index},");
                query.Append($":ifax_send_mode{index},");
                query.Append($":ifax_paper_size{index},");
                // As the last value in the row it takes no trailing comma, because the FROM clause
                // follows directly.
                query.Append($":ifax_data_size{index}");
                // RDB$DATABASE is Firebird's one-row system table, so selecting constants from it
                // returns exactly one row per SELECT.
                query.Append($" FROM RDB$DATABASE");
                // Only the final row ends the INSERT with "; "; every earlier row is chained with
                // UNION ALL. For example, with contactsCount 3, rows 1 and 2 end in " UNION ALL "
                // and row 3 ends in "; ". UNION ALL keeps identical rows instead of merging them
                // as UNION would, so two contacts with equal values are both inserted.
                query.Append(index == contactsCount ? "; " : " UNION ALL ");
                // Declares the 35 per-row inputs, each typed and bound to a command parameter of
                // the same name with an @ prefix. Together with device_id this gives 1 + 35 ×
                // contactsCount declarations; for 2 contacts that is 71. The names must match the
                // colon references above exactly, and the types set what the block accepts for
                // each column.
                parameters.Append($@", property_id{index} INTEGER = @property_id{index}
                                    , contact_id{index} INTEGER = @contact_id{index}
                                    , display_name{index} varchar(64) = @display_name{index}
                                    , send_keisyou{index} INTEGER = @send_keisyou{index}
                                    , display_name_kana{index} varchar(64) = @display_name_kana{index}
                                    , mail_address{index} varchar(256) = @mail_address{index}
                                    , company{index} varchar(64) = @company{index}
                                    , department{index} varchar(64) = @department{index}
                                    , recipient{index} varchar(64) = @recipient{index}
                                    , smb_host_name{index} varchar(256) = @smb_host_name{index}
                                    , smb_path{index} varchar(300) = @smb_path{index}
                                    , smb_login{index} varchar(64) = @smb_login{index}
                                    , smb_password{index} varchar(8190) = @smb_password{index}
                                    , smb_port{index} INTEGER = @smb_port{index}
                                    , ftp_path{index} varchar(256) = @ftp_path{index}
                                    , ftp_host_name{index} varchar(64) = @ftp_host_name{index}
                                    , ftp_login{index} varchar(64) = @ftp_login{index}
                                    , ftp_password{index} varchar(8190) = @ftp_password{index}
                                    , ftp_port{index} INTEGER = @ftp_port{index}
                                    , fax_number{index} varchar(64) = @fax_number{index}
                                    , fax_subaddress{index} varchar(64) = @fax_subaddress{index}
                                    , fax_password{index} varchar(8190) = @fax_password{index}
                                    , fax_speed{index} INTEGER = @fax_speed{index}
                                    , fax_ecm{index} INTEGER = @fax_ecm{index}
                                    , fax_encrypt_key_number{index} INTEGER = @fax_encrypt_key_number{index}
                                    , fax_encryption{index} INTEGER = @fax_encryption{index}
                                    , fax_encryption_box{index} INTEGER = @fax_encryption_box{index}
                                    , fax_encrypt_box_id{index} varchar(64) = @fax_encrypt_box_id{index}
                                    , ifax_address{index} varchar(256) = @ifax_address{index}
                                    , ifax_mode{index} INTEGER = @ifax_mode{index}
                                    , ifax_resolution{index} INTEGER = @ifax_resolution{index}
                                    , ifax_file_type{index} INTEGER = @ifax_file_type{index}
                                    , ifax_send_mode{index} INTEGER = @ifax_send_mode{index}
                                    , ifax_paper_size{index} INTEGER = @ifax_paper_size{index}
                                    , ifax_data_size{index} INTEGER = @ifax_data_size{index}");
            }

            // Runs only after the loop, when every declaration has been gathered. The row
            // references use ":" rather than "@", so the header's "@params" is the only text this
            // replaces. Doing the swap earlier would remove the placeholder before later rows
            // added their declarations.
            query.Replace("@params", parameters.ToString());
            // Closes the begin opened in the AddContacts header. The INSERT inside it was already
            // ended by the last row's "; ".
            query.Append($"end");
            // The returned text has no values in it. The command that runs it must supply
            // @device_id and every @name{index} parameter for indices 1 to contactsCount.
            return query.ToString();
        }

        /// <summary>
        /// Get query to add groups in transaction
        /// </summary>
        /// <param name="groupsCount"></param>
        /// <returns></returns>
        internal static string BuildAddGroupsQuery(int groupsCount)
        {
            //query format -
            /*
            execute block (@params)
                          as
                          begin
                        INSERT INTO "AddressBookIndividualGroups"
                                    ("device_id",	
                                    "property_id",					
                                    "group_id",
                                    "display_name",
                                    "display_name_kana",
                                    "id_ftp", 	
                                    "id_smb", 	
                                    "id_fax", 	
                                    "id_mail",
                                    "id_ifax")
                                    SELECT @device_id, @property_id1, @group_id1, @display_name1,  @display_name_kana1, @id_ftp1 , @id_smb1,  @id_fax1,  @id_mail1, @id_ifax1) FROM RDB$DATABASE 
                                    UNION ALL SELECT @device_id, @property_id2, @group_id2, @display_name2, @display_name_kana2, @id_ftp2, @id_smb2,  @id_fax2,  @id_mail2, @id_ifax2 FROM RDB$DATABASE 
                                    UNION ALL SELECT @device_id, @property_id3, @group_id3, @display_name3, @display_name_kana3, @id_ftp3 , @id_smb3,  @id_fax3,  @id_mail3, @id_ifax3 FROM RDB$DATABASE 
                                end
            */

            var query = new StringBuilder(AddGroups);
            // Same seed as the other builders: the shared device_id declaration comes first and
            // per-group declarations follow it.
            StringBuilder parameters = new StringBuilder("device_id varchar(64) = @device_id");
            // Group indices start at 1. A groupsCount of zero leaves the header followed only by
            // end, and a negative count makes Enumerable.Range throw.
            foreach (int index in Enumerable.Range(1, groupsCount))
            {
                // Emits one single-row SELECT per group. Its ten values line up by position with
                // the ten columns in the AddGroups header.
                query.Append($"SELECT ");
                // All groups in the batch share the one :device_id input.
                query.Append($":device_id,");
                query.Append($":property_id{index},");
                query.Append($":group_id{index},");
                query.Append($":display_name{index},");
                query.Append($":display_name_kana{index},");
                // The five id_ values follow the header's order of ftp, smb, fax, mail, ifax,
                // which is not the order they might be expected in. Keep the header and these
                // appends in step.
                query.Append($":id_ftp{index},");
                query.Append($":id_smb{index},");
                query.Append($":id_fax{index},");
                query.Append($":id_mail{index},");
                // Last value in the row, so no comma before FROM.
                query.Append($":id_ifax{index}");
                query.Append($" FROM RDB$DATABASE");
                // With groupsCount 2, group 1 is followed by " UNION ALL " and group 2 by "; ",
                // which ends the INSERT statement inside the block.
                query.Append(index == groupsCount ? "; " : " UNION ALL ");
                // The five id_ columns are declared as text blobs, not varchar. Each group adds nine
                // declarations, so the count is 1 + 9 × groupsCount.
                parameters.Append($@", property_id{index} INTEGER = @property_id{index}
                                    , group_id{index} INTEGER = @group_id{index}
                                    , display_name{index} varchar(64) = @display_name{index}
                                    , display_name_kana{index} varchar(64) = @display_name_kana{index}
                                    , id_ftp{index} BLOB SUB_TYPE TEXT = @id_ftp{index}
                                    , id_smb{index} BLOB SUB_TYPE TEXT = @id_smb{index}
                                    , id_fax{index} BLOB SUB_TYPE TEXT = @id_fax{index}
                                    , id_mail{index} BLOB SUB_TYPE TEXT = @id_mail{index}
                                    , id_ifax{index} BLOB SUB_TYPE TEXT = @id_ifax{index}");
            }

            // Replaces the "@params" placeholder in the AddGroups header with the collected
            // declarations. The group references use ":" so they are not touched.
            query.Replace("@params", parameters.ToString());
            // Matches the begin in the AddGroups header.
            query.Append($"end");
            // The caller binds @device_id plus @property_id1 through @id_ifax{groupsCount}, using
            // the same 1-based numbering as the rows.
            return query.ToString();
        }

        /// <summary>
        /// Get query to add properties in transaction
        /// </summary>
        /// <param name="propertiesCount"></param>
        /// <returns></returns>
        internal static string BuildAddPropertiesQuery(int propertiesCount)
        {
            //query format -
            /*
                           execute block (@params)as
                          begin
                          INSERT INTO "AddressBookIndividualProperty" 
                                ("device_id",						
                                 "property_id",					
                                 "sharing",
                                 "display_name", 	
                                 "display_name_kana") 
                                SELECT @device_id, @property_id1,  @sharing1, @display_name1, @display_name_kana1) FROM RDB$DATABASE 
                                UNION ALL SELECT @device_id, @property_id2,  @sharing2,  @display_name1, @display_name_kana2  FROM RDB$DATABASE 
                                UNION ALL SELECT @device_id, @property_id3,  @sharing3,  @display_name1, @display_name_kana3 FROM RDB$DATABASE 
                          end
            */

            var query = new StringBuilder(AddProperties);
            // The property batch also declares device_id once and reuses it for every row.
            StringBuilder parameters = new StringBuilder("device_id varchar(64) = @device_id");
            // Indices run from 1 to propertiesCount. A zero count emits no SELECT at all, so the
            // block holds only the INSERT column list and end.
            foreach (int index in Enumerable.Range(1, propertiesCount))
            {
                // One SELECT per property gives one inserted row, with five values matching the
                // five columns of the AddProperties header in order.
                query.Append($"SELECT ");
                query.Append($":device_id,");
                query.Append($":property_id{index},");
                query.Append($":sharing{index},");
                query.Append($":display_name{index},");
                // display_name_kana is the final value, so it carries no trailing comma.
                query.Append($":display_name_kana{index}");
                // Selecting from the one-row RDB$DATABASE table makes each SELECT return exactly
                // one row.
                query.Append($" FROM RDB$DATABASE");
                // The last property ends the INSERT with "; "; all earlier ones are joined by
                // UNION ALL. For 3 properties that gives two UNION ALL joins.
                query.Append(index == propertiesCount ? "; " : " UNION ALL ");
                // Adds four typed inputs per property, so the block declares 1 + 4 ×
                // propertiesCount inputs; for 3 properties that is 13. Each is bound to the
                // @-prefixed command parameter of the same name.
                parameters.Append($@", property_id{index} INTEGER = @property_id{index}
                                    , sharing{index} INTEGER = @sharing{index}
                                    , display_name{index} varchar(64) = @display_name{index}
                                    , display_name_kana{index} varchar(64) = @display_name_kana{index}");
            }

            // Fills the AddProperties placeholder only after all rows are known, so no declaration
            // is missing from the block header.
            query.Replace("@params", parameters.ToString());
            // Ends the EXECUTE BLOCK body begun in the AddProperties header.
            query.Append($"end");
            // The result needs @device_id and @property_id{i}, @sharing{i}, @display_name{i},
            // @display_name_kana{i} bound for i from 1 to propertiesCount.
            return query.ToString();
        }

        /// <summary>
        /// Get query to Add Property accounts transaction
        /// </summary>
        /// <remarks>
        /// Queries in Firebird/Interbase should return a dataset
        /// same as PostgreSQL does in insert statement.
        /// Selects as is in this case.
        /// Note: UNION ALL is used to execute INSERT INTO 
        /// in only one query.
        /// </remarks>
        internal static string BuildAddAccountsPropertiesQuery(List<VELRITIX.Utility.DomainModel.AddressBookIndividual.IndvAddressValue> properties)
        {
            //query format -
            // execute block (@params)
            // as
            // begin
            // INSERT INTO "AddressBookIndividualAccounts"
            //    ("device_id",
            //    "property_id",
            //    "account_id")
            //SELECT @device_id, @property_id1, @account_id1 FROM RDB$DATABASE
            //UNION ALL SELECT @device_id, @property_id2, @account_id2 FROM RDB$DATABASE
            //UNION ALL SELECT @device_id, @property_id3, @account_id3 FROM RDB$DATABASE;
            //end

            var query = new StringBuilder(AddAccountsProperties);
            // Starts the input list with the single device_id shared by all account rows.
            StringBuilder parameters = new StringBuilder("device_id varchar(64) = @device_id");

            // query index parameter value -> entire account properties count from list of IndvAddressValue
            // query index variable is also used in loops below
            int queryIndex = 1;
            // Keeps only properties that have at least one account, so null lists are never
            // dereferenced when counting or looping below. A null properties argument makes Where
            // throw ArgumentNullException.
            List<VELRITIX.Utility.DomainModel.AddressBookIndividual.IndvAddressValue> validProperties =
                properties.Where(x => x.IndvAccountList != null && x.IndvAccountList.Count > 0).ToList();
            // The total number of rows in the batch is the sum of account counts across the kept
            // properties. The terminator test compares against it because no single loop covers
            // all rows. An empty or all-filtered input gives 0, and no SELECT is emitted.
            int totalAccountCount = validProperties.Sum(x => x.IndvAccountList.Count);

            // Walks properties in list order; the running queryIndex numbers rows across all of
            // them rather than restarting for each property.
            foreach (VELRITIX.Utility.DomainModel.AddressBookIndividual.IndvAddressValue address in validProperties)
            {
                // One row is emitted per account. A property with three accounts therefore takes
                // three consecutive indices, each with its own property_id slot that the caller
                // fills with the same property id.
                foreach(VELRITIX.Utility.DomainModel.AddressBookIndividual.IndvAddressValue.AccountContent ac in address.IndvAccountList)
                {
                    // Each SELECT has three values matching the AddAccountsProperties columns
                    // device_id, property_id and account_id, in that order.
                    query.Append($"SELECT ");
                    // The device value is shared; only property_id and account_id vary per row.
                    query.Append($":device_id,");
                    // The suffix is the running queryIndex, not a per-property counter. Parameter
                    // binding must walk the same filtered list in the same order so that index i
                    // refers to the same account here and there.
                    query.Append($":property_id{queryIndex},");
                    // account_id is the last value, so it has no trailing comma.
                    query.Append($":account_id{queryIndex}");
                    // Selects the values from RDB$DATABASE, Firebird's one-row system table, so
                    // this SELECT inserts exactly one row.
                    query.Append($" FROM RDB$DATABASE");
                    // For example, property A has 2 accounts, B has a null list and C has 1. The
                    // kept list is A and C and the total is 3. Rows 1 and 2 take " UNION ALL " and
                    // row 3 takes "; ", which ends the INSERT.
                    query.Append(queryIndex < totalAccountCount ? " UNION ALL " : "; ");
                    // Declares two inputs per account: property_id as INTEGER and account_id as
                    // varchar(16). That makes 1 + 2 × totalAccountCount declarations.
                    parameters.Append($@", property_id{queryIndex} INTEGER = @property_id{queryIndex}
                                    , account_id{queryIndex} varchar(16) = @account_id{queryIndex}");
                    // Advances the shared index after both the row and its declarations have used
                    // it, so the next account gets fresh names.
                    queryIndex++;
                }
            }

            // Puts the gathered declarations into the header's "@params" slot. The row text only
            // uses ":" references, so nothing else matches.
            query.Replace("@params", parameters.ToString());
            // Closes the begin from the AddAccountsProperties header.
            query.Append($"end");
            // The caller binds @device_id and @property_id{i}, @account_id{i} for i from 1 to the
            // total account count, in the same traversal order.
            return query.ToString();
        }

        /// <summary>
        /// Get query to Add Local users in transaction
        /// </summary>
        /// <param name="usersCount"></param>
        /// <returns></returns>
        internal static string BuildAddLocalUsersQuery(int usersCount)
        {
            //query format -
            /*
                          execute block (@params)
                          as
                          begin
                          INSERT INTO "AddressBookIndividualUsers" ("device_id",
                                                                "login_name",
                                                                "login_user_name",
                                                                "property_id",
                                                                "user_id",
                                                                "login_user_name_kana",
                                                                "is_user_selected")
                          SELECT @device_id, @login_name1, @login_user_name1, @property_id1, @user_id1, @login_user_name_kana1, @is_user_selected1 FROM RDB$DATABASE 
                          UNION ALL SELECT @device_id, @login_name2, @login_user_name2, @property_id2, @user_id2, @login_user_name_kana2, @is_user_selected2 FROM RDB$DATABASE 
                          UNION ALL SELECT @device_id, @login_name3,  @login_user_name3, @property_id3, @user_id3, @login_user_name_kana3, @is_user_selected3 FROM RDB$DATABASE ;
                          end
            */

            var query = new StringBuilder(InsertLocalUsers);
            // Seeds the local-user inputs with device_id, which every row reuses.
            StringBuilder parameters = new StringBuilder("device_id varchar(64) = @device_id");
            // Users are numbered from 1. A usersCount of zero produces no SELECT and no semicolon,
            // and a negative count throws from Enumerable.Range.
            foreach (int index in Enumerable.Range(1, usersCount))
            {
                // Emits one single-row SELECT per user. Its seven values follow the
                // InsertLocalUsers column order, where property_id comes after the two login
                // names.
                query.Append($"SELECT ");
                // The shared :device_id puts every user in the batch under one device.
                query.Append($":device_id,");
                query.Append($":login_name{index},");
                query.Append($":login_user_name{index},");
                // property_id sits third in this row because the header lists it third. Reordering
                // either side alone shifts values into the wrong columns.
                query.Append($":property_id{index},");
                query.Append($":user_id{index},");
                query.Append($":login_user_name_kana{index},");
                // is_user_selected is the final value, so there is no comma before FROM.
                query.Append($":is_user_selected{index}");
                // RDB$DATABASE supplies the single row each SELECT needs.
                query.Append($" FROM RDB$DATABASE");
                // With usersCount 2, user 1 is followed by " UNION ALL " and user 2 by "; ".
                query.Append(index == usersCount ? "; " : " UNION ALL ");
                // Declares six inputs per user: three varchar(256) names, property_id and user_id
                // as INTEGER, and is_user_selected as smallint. That makes 1 + 6 × usersCount in
                // all. The leading ", " keeps the list joined to device_id and to earlier users.
                parameters.Append($@", login_name{index} varchar(256) = @login_name{index}, login_user_name{index} varchar(256) = @login_user_name{index},
                                    property_id{index} INTEGER = @property_id{index}, user_id{index} INTEGER = @user_id{index},
                                    login_user_name_kana{index} varchar(256) = @login_user_name_kana{index}, is_user_selected{index} smallint = @is_user_selected{index}");
            }

            // Swaps the InsertLocalUsers placeholder for the full declaration list once every user
            // row has been appended.
            query.Replace("@params", parameters.ToString());
            // Ends the block body opened by the header's begin.
            query.Append($"end");
            // The command running this text must bind @device_id plus the six @-prefixed
            // parameters for each index from 1 to usersCount.
            return query.ToString();
        }

        /// <summary>
        /// Get Account Properties
        /// </summary>
        internal const string GetAccountProperties = "SELECT \"account_id\" FROM \"AddressBookIndividualAccounts\" WHERE \"device_id\" = @deviceId AND \"property_id\" = @propertyId";

        /// <summary>
        /// Get varchar(max) length depending on database provider
        /// PostgreSQL has TEXT as 1G capacity
        /// for Firebird, it's BLOB SUB_TYPE TEXT
        /// Based on: https://forums.firebirdsql.org/index.php?action=post;topic=1366.0
        /// </summary>
        internal const string TextBlobType = "BLOB SUB_TYPE TEXT";

        /// <summary>
        /// DELETE Query for local user information table
        /// </summary>
        internal const string DeleteLocalUsers = "DELETE FROM \"AddressBookIndividualUsers\" WHERE \"device_id\" = @deviceId";

        /// <summary>
        /// Get details from Local Users Table
        /// </summary>
        internal const string GetLocalUsers = "SELECT \"login_name\", \"login_user_name\", \"user_id\", \"login_user_name_kana\", \"is_user_selected\" FROM \"AddressBookIndividualUsers\" WHERE \"device_id\" = @deviceId AND \"property_id\" = @propertyId";

        /// <summary>
        /// Get details from Local Users Table
        /// </summary>
        internal const string GetAllLocalUsers = "SELECT \"login_name\", \"login_user_name\", \"user_id\", \"login_user_name_kana\", \"is_user_selected\" FROM \"AddressBookIndividualUsers\" WHERE \"device_id\" = @deviceId";
        /// <summary>
        /// Get smb,ftp,fax password
        /// </summary>
        internal const string GetContactPasswords =
                                                    "Select \"smb_password\", \r\n" +
                                                    "                                                            \"ftp_password\", \r\n" +
                                                    "                                                            \"fax_password\"\r\n" +
                                                    "                                                            FROM \"AddressBookIndividualContacts\"\r\n" +
                                                    "                                                            WHERE \"device_id\" = @deviceId \r\n" +
                                                    "                                                            AND \"contact_id\" = @contactId\r\n" +
                                                    "                                                            AND \"property_id\" = @propertyId";
    }
}
