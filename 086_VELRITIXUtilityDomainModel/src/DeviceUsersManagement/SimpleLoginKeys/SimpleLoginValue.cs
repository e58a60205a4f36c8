/*
 * Describes one simple login key for data contract serialization, with validation attributes that
 * mark the id, icon id, authentication mode and login user name as required. Each property except
 * IconId reads and writes a private backing field directly and adds no logic of its own. The Name
 * property is serialized as "name" but is stored in the alias field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;







namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys

{

    [DataContract(Name = "simpleLoginValue")]

    public class SimpleLoginValue

    {
        /// <summary>
        /// Sentinel id that new instances start with. As a constant it is not part of the
        /// serialized contract.
        /// </summary>
        [IgnoreDataMember]

        public const int AutoId = (-1);

        /// <summary>
        /// Starts at AutoId, so an instance created with new and never given an Id reports -1
        /// rather than the int default 0.
        /// </summary>
        private int id = AutoId;

        private string alias;

        private AuthenticationType authenticationMode;

        private string loginUserName;

        private string loginPassword;

        private int loginUserNameId;

        private bool passwordLogin = false;

        private bool isLocalDefaultAdmin = false;



        [DataMember(Name = "id")]

        [Required]

        public int Id

        {

            get
            {
                return id;
            }

            set
            {
                id = value;
            }

        }



        /// <summary>
        /// Range(1, 20) makes attribute-based validation reject icon ids below 1 or above 20, such
        /// as 0 or 21.
        /// </summary>
        [DataMember(Name = "iconId")]

        [Required]

        [Range(1, 20)]

        public int IconId { get; set; }



        /// <summary>
        /// MaxLength(32) limits the name to 32 characters under attribute validation. Name has no
        /// Required attribute, so null passes.
        /// </summary>
        [DataMember(Name = "name")]

        [MaxLength(32)]

        public string Name

        {

            get
            {
                return alias;
            }

            set
            {
                alias = value;
            }

        }



        [DataMember(Name = "authenticationMode")]

        [Required]

        public AuthenticationType AuthenticationMode

        {

            get
            {
                return authenticationMode;
            }

            set
            {
                authenticationMode = value;
            }

        }



        [DataMember(Name = "loginUserName")]

        [Required]

        public string LoginUserName

        {

            get
            {
                return loginUserName;
            }

            set
            {
                loginUserName = value;
            }

        }

        /// <summary>
        /// LoginPassword and LoginUserNameId carry no Required attribute, so they may stay at null
        /// and 0.
        /// </summary>
        [DataMember(Name = "loginPassword")]

        public string LoginPassword

        {

            get
            {
                return loginPassword;
            }

            set
            {
                loginPassword = value;
            }

        }



        [DataMember(Name = "loginUserNameId")]

        public int LoginUserNameId

        {

            get
            {
                return loginUserNameId;
            }

            set
            {
                loginUserNameId = value;
            }

        }



        [DataMember(Name = "passwordLogin")]

        public bool PasswordLogin

        {

            get
            {
                return passwordLogin;
            }

            set
            {
                passwordLogin = value;
            }

        }



        [DataMember(Name = "isLocalDefaultAdmin")]
        public  bool IsLocalDefaultAdmin
        {
            get { return isLocalDefaultAdmin;  }
            set { isLocalDefaultAdmin = value; }
        }
    }
}
