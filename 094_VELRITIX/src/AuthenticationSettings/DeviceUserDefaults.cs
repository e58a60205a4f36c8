/*
 * Builds default user-management data for a device model name: a user model describing field
 * limits, an optional default system user and a single account value. The constructor first
 * resolves the device generation. It then loads the user model from UserController or falls back
 * to a hand-built one. Only after that does it decide on the default user, because that decision
 * reads IsDeleteDefaultAdmin and MaxUsers from the chosen model. The values are held in private
 * fields and exposed through pairs of get and set methods.
 */
using System;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.Ioc;

namespace AuthenticationSettings
{
    /// <remarks/>
    internal class DeviceUserDefaults
    {
        private List<AccountValue> _timeAllocationSettings;
        private UserModel _deviceUserModel;
        /// <summary>
        /// Stays null unless the constructor's default-admin condition holds.
        /// </summary>
        private UserValue _defaultSystemUser;

        private readonly Lazy<ILogger<DeviceUserDefaults>> _loggerLazy = IoC.Instance().GetLazy<ILogger<DeviceUserDefaults>>();

        private ILogger<DeviceUserDefaults> Log
        {
            get { return _loggerLazy.Value; }
        }

        internal List<AccountValue> GetAccountValues()
        {
            return _timeAllocationSettings;
        }

        internal void SetAccountValues(List<AccountValue> value)
        {
            _timeAllocationSettings = value;
        }

        internal UserModel GetUserModel()
        {
            return _deviceUserModel;
        }

        internal void SetUserModel(UserModel value)
        {
            _deviceUserModel = value;
        }

        internal UserValue GetUserValue()
        {
            return _defaultSystemUser;
        }

        internal void SetUserValue(UserValue value)
        {
            _defaultSystemUser = value;
        }

        /// <remarks/>
        internal DeviceUserDefaults(string modelName)
        {
            var deviceGeneration = GetDeviceGeneration(modelName);

            InitSampleUserModel(modelName, deviceGeneration);

            // A default user is created only for models that keep their default administrator and
            // allow exactly one user. A fallback model from InitSampleUserModel has MaxUsers 1000,
            // so it never gets one. A loaded model with IsDeleteDefaultAdmin false and MaxUsers 1
            // does.
            if (!GetUserModel().IsDeleteDefaultAdmin && GetUserModel().MaxUsers == 1)
            {
                // Pr3 devices get N/A placeholders in the text fields, and other generations get
                // Admin or empty strings. Both share the value 1 and the two true flags.
                if (deviceGeneration.Equals(DeviceGeneration.Pr3))
                {
                    SetUserValue(new UserValue(
                        "N/A",
                        "Admin",
                        "Admin",
                        "N/A",
                        1,
                        "N/A",
                        "N/A",
                        true,
                        true));
                }
                else
                {
                    SetUserValue(new UserValue(
                        "Admin",
                        "Admin",
                        "Admin",
                        string.Empty,
                        1,
                        string.Empty,
                        "Admin",
                        true,
                        true));
                }
            }

            // The constructor always sets a list holding exactly one entry, whatever the model.
            SetAccountValues(new List<AccountValue>
            {
                new AccountValue("Other", "Other")
            });
        }

        #region device stuff

        /// <summary>
        /// Resolves the controller for the model name and lets the extension method derive the
        /// generation, logging through this class's logger.
        /// </summary>
        private DeviceGeneration GetDeviceGeneration(string modelName)
        {
            var controller = DeviceController.GetController(modelName);

            return DeviceControllerExtensions.GetDeviceGeneration(controller, modelName, Log);
        }

        #endregion

        private void InitSampleUserModel(string modelName, DeviceGeneration deviceGeneration)
        {
            // A model known to UserController is used as it is, and none of the defaults below are
            // applied.
            SetUserModel(UserController.GetDeviceUserModel(modelName));

            if (GetUserModel() != null)
            {
                // no need to do anything
                return;
            }

            // Fallback for models UserController does not return, allowing up to 1000 users.
            SetUserModel(new UserModel
            {
                MaxUsers = 1000,
                ModelName = modelName
            });

            // Only Pr2 maps to WC2; every other generation, including Pr3, is treated as WC3.
            if (deviceGeneration == DeviceGeneration.Pr2)
            {
                GetUserModel().ModelType = "WC2";
            }
            else
            {
                GetUserModel().ModelType = "WC3";
            }

            // Each field gets its own FieldDescription instance. Creating a new object before
            // every field keeps the model's fields from sharing one mutable description.
            var modelWC3 = new FieldDescription();
            modelWC3.CharacterSet = "U1";
            modelWC3.Length = 8;

            GetUserModel().UserAccountCode = modelWC3;

            modelWC3 = new FieldDescription();
            modelWC3.CharacterSet = "A2";
            modelWC3.Length = 1;

            GetUserModel().UserAuthority = modelWC3;

            modelWC3 = new FieldDescription();
            modelWC3.CharacterSet = "A1";
            // ModelType was just set to WC2 or WC3, so exactly one of these branches sets the
            // email length: 126 for WC2, 128 for WC3.
            if (GetUserModel().ModelType == "WC2")
            {
                modelWC3.Length = 126;
            }
            if (GetUserModel().ModelType == "WC3")
            {
                modelWC3.Length = 128;
            }

            GetUserModel().UserEmail = modelWC3;

            modelWC3 = new FieldDescription();
            modelWC3.CharacterSet = "A1";
            modelWC3.Length = 64;

            GetUserModel().UserLogin = modelWC3;

            modelWC3 = new FieldDescription();
            modelWC3.CharacterSet = "U1";
            modelWC3.Length = 32;

            GetUserModel().UserName = modelWC3;

            modelWC3 = new FieldDescription();
            modelWC3.CharacterSet = "U1";
            modelWC3.Length = 32;

            GetUserModel().UserNameKana = modelWC3;

            modelWC3 = new FieldDescription();
            modelWC3.CharacterSet = "A1";
            modelWC3.Length = 64;

            GetUserModel().UserPassword = modelWC3;
        }
    }
}
