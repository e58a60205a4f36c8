using VELRITIX.AccessDevice.DeviceController.Core;
using System;
using System.Collections.Generic;
using System.Text;

namespace VELRITIX.AccessDevice.TcpSendDataController
{
    /// <summary>
    /// Класс объеденяются коллдии, которые как-либо относятся к управлению
    /// списком пользователей
    /// </summary>
    internal class UserSecurityOp : BaseOperator
    {
        /// <summary>
        /// Константа локальной аутентификации
        /// </summary>
        private const byte LOCAL_AUTHENTICATION = 0x01;

        /// <summary>
        /// Константа блокировки списка пользователей
        /// </summary>
        private const string SECURITY_UNLOCKED_MASK = "F";
        private UserValue adminValue;


        /// <summary>
        /// adminValue supplies the login and password used when unlocking. mibDictionary goes to
        /// the base operator.
        /// </summary>
        public UserSecurityOp(UserValue adminValue, IDictionary<string, string> mibDictionary) : base(mibDictionary)
        {
            this.adminValue = adminValue;
        }

        /// <summary>
        /// Блокирует работу списка пользователей
        /// </summary>
        public bool LockSecurity()
        {
            byte[] blockMask = new byte[] { 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46 };

            return SendSetMessage(USER_LIST_SECURITY_LOCK, blockMask);
        }

        ///<summary>
        ///Разблокирует работу списка пользователей
        ///</summary>
        public bool UnLockSecurity()
        {
            // First sends the credentials without the local-authentication flag, using a 30000
            // timeout. Only if the device still reads as locked does it resend them with the flag.
            // The result is that of the last set.
            byte[] value = GenerateSecurityMessage(adminValue, false);

            bool result = SendSetMessage(30000, USER_LIST_SECURITY_LOCK, value);
            if (!IsSecurityUnlocked())
            {
                value = GenerateSecurityMessage(adminValue, true);

                result = SendSetMessage(30000, USER_LIST_SECURITY_LOCK, value);
            }
            return result;
        }

        ///<summary>
        ///Проверяет, разблокирована ли система
        ///</summary>
        public bool IsSecurityUnlocked()
        {
            bool result = false;
            // Security counts as unlocked only when the read-back value equals "F" exactly. Any
            // other value counts as locked.
            if (SendGetMessage(USER_LIST_SECURITY_LOCK).Equals(SECURITY_UNLOCKED_MASK))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Вычисляет данные аккаунта пользователя
        /// </summary>
        public static byte[] GenerateSecurityMessage(UserValue user, bool isLocalAuth)
        {
            return GenerateSecurityMessage(user.UserLogin, user.UserPassword, isLocalAuth);
        }
        /// <summary>
        /// The buffer is laid out as a length byte, the login bytes, a length byte, the password
        /// bytes, and then 0x01 when isLocalAuth is set. For example, "admin" and "pw" with local
        /// auth give 1+5+1+2+1 = 10 bytes. loginString must not be null.
        /// </summary>
        public static byte[] GenerateSecurityMessage(string loginString, string passwordString, bool isLocalAuth)
        {
            UTF8Encoding enc = new UTF8Encoding();

            byte[] buffer;

            // если пароль не введен, в кодировку пишется пустая строка
            if (passwordString == null)
            {
                passwordString = "";
            }

            // Кодировка юзера и пароля
            byte[] userBytes = enc.GetBytes(loginString);
            byte[] passBytes = enc.GetBytes(passwordString);

            // Длины юзера и пароля
            byte userSize = (byte)userBytes.Length;
            // Each length is stored in one byte, so the login and the password must each encode to
            // at most 255 UTF-8 bytes.
            byte passSize = (byte)passBytes.Length;

            // Размер байтового буфера:
            if (isLocalAuth) // С запросом на авторазацию
            {
                buffer = new byte[1 + userSize + 1 + passSize + 1];
            }
            else // Без запроса на авторизацию
            {
                buffer = new byte[1 + userSize + 1 + passSize];
            }

            // Заполняем байтовый буфер
            new byte[] { userSize }.CopyTo(buffer, 0);
            userBytes.CopyTo(buffer, 1);
            new byte[] { passSize }.CopyTo(buffer, 1 + userSize);
            passBytes.CopyTo(buffer, 1 + userSize + 1);
            if (isLocalAuth)
            {
                buffer[buffer.Length - 1] = LOCAL_AUTHENTICATION;
            }

            return buffer;
        }
    } // UserOp
}
