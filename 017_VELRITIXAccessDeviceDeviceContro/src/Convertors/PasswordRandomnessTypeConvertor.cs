/*
 * Maps the password randomness setting between the device enum and the UI "On"/"Off" text:
 * NO_LIMITATION is "Off" and ONE_LETTER_OR_HIGHER is "On".
 */
using System;
using System.Xml;

using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal sealed class PasswordRandomnessTypeConvertor : IPropertyConvertor
    {
        public const string
           TRUE = "On",
           FALSE = "Off";



        public void Initialize(List<XmlNode> c, KmwsProperty d)
        {
        }

        /// <summary>
        /// Unboxes to PASSWORD_RANDOMNESS_TYPE, so a value of another type throws; null input or
        /// any other enum value gives null.
        /// </summary>
        public object Vo2Ui(Object from)
        {
            object retval = null;
            if (from != null)
            {
                PASSWORD_RANDOMNESS_TYPE entry = (PASSWORD_RANDOMNESS_TYPE)from;
                switch (entry)
                {
                    case PASSWORD_RANDOMNESS_TYPE.NO_LIMITATION: retval = PasswordRandomnessTypeConvertor.FALSE; break;
                    case PASSWORD_RANDOMNESS_TYPE.ONE_LETTER_OR_HIGHER: retval = PasswordRandomnessTypeConvertor.TRUE; break;
                }
            }
            return (retval);
        }

        /// <summary>
        /// Matching is exact and case-sensitive; "on", a non-string or null all give null.
        /// </summary>
        public object Ui2Vo(Object from)
        {
            object retval = null;
            string entry = from as string;
            if (from != null)
            {
                switch (entry)
                {
                    case PasswordRandomnessTypeConvertor.FALSE: retval = PASSWORD_RANDOMNESS_TYPE.NO_LIMITATION; break;
                    case PasswordRandomnessTypeConvertor.TRUE: retval = PASSWORD_RANDOMNESS_TYPE.ONE_LETTER_OR_HIGHER; break;
                }
            }
            return (retval);
        }
    }
}
