/*
 * Builds the import validation rules for six user columns, keyed by column type. Login, name,
 * password, email and ID card each take the character set and maximum length the device model
 * reports. They fall back to the class defaults when the model entry is null, its character set is
 * null or does not parse as a CharPatterns name, or its length is zero. The kana name uses a
 * SubnameChecker in place of a character pattern, and its first constructor argument follows
 * isSupportSubname. A null model is replaced by a new UserModel rather than rejected.
 */
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.Common;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.FieldChecker
{
    /// <summary>
    /// Class generate checker module for user fields
    /// </summary>
    internal static class UserFieldsChecker
    {
        /// <summary>
        /// Patterns used when the model gives no parseable character set for a field.
        /// </summary>
        private static readonly CharPatterns DEFAULT_LOGIN_NAME_PATTERN = CharPatterns.U6;
        private static readonly CharPatterns DEFAULT_USERNAME_PATTERN = CharPatterns.U61;
        private static readonly CharPatterns DEFAULT_PASSWORD_PATTERN = CharPatterns.A1;
        private static readonly CharPatterns DEFAULT_EMAIL_PATTERN = CharPatterns.A1;
        private static readonly CharPatterns DEFAULT_ID_CARD_PATTERN = CharPatterns.A1;


        /// <summary>
        /// Maximum lengths used when the model entry is missing or reports a length of 0.
        /// </summary>
        private static readonly int DEFAULT_LOGIN_NAME_LENGTH = 64;
        private static readonly int DEFAULT_USERNAME_LENGTH = 32;
        private static readonly int DEFAULT_KANA_LENGTH = 32;
        private static readonly int DEFAULT_PASSWORD_LENGTH = 64;
        private static readonly int DEFAULT_EMAIL_LENGTH = 256;
        private static readonly int DEFAULT_ID_CARD_LENGTH = 32;

        /// <summary>
        /// Returns a new dictionary on every call, holding exactly one checker for each of the six
        /// column types added below.
        /// </summary>
        internal static Dictionary<DeviceUserCsvColumnType, CsvFieldChecker> GetCheckerForUser(UserModel model, bool isSupportSubname)
        {
            if (model == null)
            {
                // Substituting a fresh model lets the property checks below proceed instead of
                // dereferencing null.
                model = new UserModel();
            }

            Dictionary<DeviceUserCsvColumnType, CsvFieldChecker> fieldCheckerPerFieldName = new Dictionary<DeviceUserCsvColumnType, CsvFieldChecker>();
            CsvFieldChecker checker = new CsvFieldChecker(true, DEFAULT_LOGIN_NAME_PATTERN, null, DEFAULT_LOGIN_NAME_LENGTH);
            CharPatterns charPattern;
            // Enum.TryParse without ignoreCase is case-sensitive on names. Example: CharacterSet
            // "U61" with Length 0 yields pattern U61 and length 64, while "u61" fails and gives U6
            // with 64.
            if (model.UserLogin != null && model.UserLogin.CharacterSet != null
                && Enum.TryParse(model.UserLogin.CharacterSet, out charPattern))
            {
                checker = new CsvFieldChecker(true, charPattern, null, model.UserLogin.Length == 0 ? DEFAULT_LOGIN_NAME_LENGTH : model.UserLogin.Length);
            }
            else
            {
                checker = new CsvFieldChecker(true, DEFAULT_LOGIN_NAME_PATTERN, null, DEFAULT_LOGIN_NAME_LENGTH);
            }
            fieldCheckerPerFieldName.Add(DeviceUserCsvColumnType.UserLogin, checker);

            // Only the kana length comes from the model here. A null model entry or a length of 0
            // gives 32, and the model's character set is not consulted.
            if (isSupportSubname)
            {
                checker = new CsvFieldChecker(true, new SubnameChecker(), model.UserNameKana == null || model.UserNameKana.Length == 0 ? DEFAULT_KANA_LENGTH : model.UserNameKana.Length);
            }
            else
            {
                // When subnames are unsupported, the checker is still added, with false as its
                // first argument and the default length.
                checker = new CsvFieldChecker(false, new SubnameChecker(), DEFAULT_KANA_LENGTH);
            }
            fieldCheckerPerFieldName.Add(DeviceUserCsvColumnType.UserNameKana, checker);

            if (model.UserName != null && model.UserName.CharacterSet != null
                && Enum.TryParse(model.UserName.CharacterSet, out charPattern))
            {
                checker = new CsvFieldChecker(true, charPattern, null, model.UserName.Length == 0 ? DEFAULT_USERNAME_LENGTH : model.UserName.Length);
            }
            else
            {
                checker = new CsvFieldChecker(true, DEFAULT_USERNAME_PATTERN, null, DEFAULT_USERNAME_LENGTH);
            }
            fieldCheckerPerFieldName.Add(DeviceUserCsvColumnType.UserName, checker);

            if (model.UserPassword != null && model.UserPassword.CharacterSet != null
                && Enum.TryParse(model.UserPassword.CharacterSet, out charPattern))
            {
                // Unlike login and name, the password checker passes false as its first argument
                // in both branches.
                checker = new CsvFieldChecker(false, charPattern, null, model.UserPassword.Length == 0 ? DEFAULT_PASSWORD_LENGTH : model.UserPassword.Length);
            }
            else
            {
                checker = new CsvFieldChecker(false, DEFAULT_PASSWORD_PATTERN, null, DEFAULT_PASSWORD_LENGTH);
            }
            fieldCheckerPerFieldName.Add(DeviceUserCsvColumnType.UserPassword, checker);

            if (model.UserEmail != null && model.UserEmail.CharacterSet != null
                && Enum.TryParse(model.UserEmail.CharacterSet, out charPattern))
            {
                // Email adds a MailTextBoxCheker alongside the character pattern. Example: a model
                // email entry with Length 0 gets a limit of 256.
                checker = new CsvFieldChecker(false, charPattern, new MailTextBoxCheker(), model.UserEmail.Length == 0 ? DEFAULT_EMAIL_LENGTH : model.UserEmail.Length);
            }
            else
            {
                checker = new CsvFieldChecker(false, DEFAULT_EMAIL_PATTERN, new MailTextBoxCheker(), DEFAULT_EMAIL_LENGTH);
            }
            fieldCheckerPerFieldName.Add(DeviceUserCsvColumnType.UserEmail, checker);

            if (model.UserIdCardInformation != null && model.UserIdCardInformation.CharacterSet != null
                && Enum.TryParse(model.UserIdCardInformation.CharacterSet, out charPattern))
            {
                // Same fallback as the other fields: for example, an unparseable character set
                // gives A1 with a limit of 32.
                checker = new CsvFieldChecker(false, charPattern, null, model.UserIdCardInformation.Length == 0 ? DEFAULT_ID_CARD_LENGTH : model.UserIdCardInformation.Length);
            }
            else
            {
                checker = new CsvFieldChecker(false, DEFAULT_ID_CARD_PATTERN, null, DEFAULT_ID_CARD_LENGTH);
            }
            fieldCheckerPerFieldName.Add(DeviceUserCsvColumnType.UserIdCardInformation, checker);

            return fieldCheckerPerFieldName;
        }
    }
}
