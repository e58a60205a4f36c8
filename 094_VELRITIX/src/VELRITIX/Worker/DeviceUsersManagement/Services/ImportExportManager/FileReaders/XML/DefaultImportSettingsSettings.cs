/*
 * Builds default settings for importing device users into a given model. It resolves the model's
 * device generation and loads that model's user description, or builds a fallback description when
 * none is found. It then decides whether a default administrator entry is needed and seeds a
 * single account code. All work happens in the constructor, so UserModel and AccountCodes are set
 * once an instance exists, while DefaultUser may stay null. The logger is resolved from the IoC
 * container on first use and passed to the generation lookup.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML
{
    class DefaultImportSettingsSettings
    {
        internal List<AccountValue> AccountCodes
        {
            get;
            set;
        }

        internal UserModel UserModel
        {
            get;
            set;
        }

        internal UserValue DefaultUser
        {
            get;
            set;
        }
        private readonly Lazy<ILogger<DefaultImportSettingsSettings>> lazyLogger = IoC.Instance().GetLazy<ILogger<DefaultImportSettingsSettings>>();

        private ILogger<DefaultImportSettingsSettings> log => lazyLogger.Value;

        /// <summary>
        /// The order matters. The generation is resolved first because CreateUserModel needs it to
        /// choose WC2 or WC3, and the default-user check needs the finished UserModel.
        /// </summary>
        internal DefaultImportSettingsSettings(string targetModelName)
        {
            DeviceGeneration deviceGeneration = GetDeviceGeneration(targetModelName);
            CreateUserModel(targetModelName, deviceGeneration);

            // A default admin is created only when the model cannot delete it and allows exactly
            // one user. The fallback model built in CreateUserModel has MaxUsers 1000, so with it
            // DefaultUser stays null.
            if (!UserModel.IsDeleteDefaultAdmin && UserModel.MaxUsers == 1)
            {
                // K5 devices get N/A in four of the text arguments, while other generations get
                // Admin or empty strings there. Both cases pass 1, true and true for the remaining
                // arguments.
                if (deviceGeneration.Equals(DeviceGeneration.K5))
                {
                    DefaultUser = new UserValue("N/A", "Admin", "Admin", "N/A", 1, "N/A", "N/A", true, true);
                }
                else
                {
                    DefaultUser = new UserValue("Admin", "Admin", "Admin", "", 1, "", "Admin", true, true);
                }
            }

            // Always exactly one account code, named Other, whatever the model.
            AccountCodes = new List<AccountValue> { new AccountValue("Other", "Other") };
        }

        private DeviceGeneration GetDeviceGeneration(string targetModelName)
        {
            return DeviceController.GetController(targetModelName).GetDeviceGeneration(targetModelName, log);
        }

        private void CreateUserModel(string targetModelName, DeviceGeneration deviceGeneration)
        {
            // A known model returns its description and the method stops here. Only a null result
            // gets the hand-built fallback below.
            UserModel = UserController.GetDeviceUserModel(targetModelName);

            if (UserModel != null) return;

            UserModel = new UserModel();
            UserModel.MaxUsers = 1000;
            UserModel.ModelName = targetModelName;
            // Pre5 maps to WC2, and every other generation, K5 included, maps to WC3.
            if (deviceGeneration == DeviceGeneration.Pre5)
            {
                UserModel.ModelType = "WC2";
            }
            else
            {
                UserModel.ModelType = "WC3";
            }

            var userset = new FieldDescription()
            {
                CharacterSet = "U1",
                Length = 8
            };
            UserModel.UserAccountCode = userset;
            userset = new FieldDescription()
            {
                CharacterSet = "A2",
                Length = 1
            };
            UserModel.UserAuthority = userset;
            userset = new FieldDescription()
            {
                CharacterSet = "A1"
            };
            // ModelType was set just above to WC2 or WC3, so exactly one of these branches sets
            // the email length: 126 for WC2 and 128 for WC3.
            if (UserModel.ModelType == "WC2")
            {
                userset.Length = 126;
            }
            if (UserModel.ModelType == "WC3")
            {
                userset.Length = 128;
            }
            UserModel.UserEmail = userset;

            userset = new FieldDescription()
            {
                CharacterSet = "A1",
                Length = 64
            };

            UserModel.UserLogin = userset;
            userset = new FieldDescription()
            {
                CharacterSet = "U1",
                Length = 32
            };
            UserModel.UserName = userset;
            userset = new FieldDescription()
            {
                CharacterSet = "U1",
                Length = 32
            };
            UserModel.UserNameKana = userset;
            userset = new FieldDescription()
            {
                CharacterSet = "A1",
                Length = 64
            };
            UserModel.UserPassword = userset;

        }
    }
}
