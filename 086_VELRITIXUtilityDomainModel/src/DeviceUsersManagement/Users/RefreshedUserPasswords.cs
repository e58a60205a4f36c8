/*
 * Plain holder of two dictionaries with string values: Users is keyed by string and SimpleKeys by
 * int, each a read-write property over its own field.
 */
using System.Collections.Generic;



namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users

{
    public class RefreshedUserPasswords

    {

        private Dictionary<string, string> users;



        private Dictionary<int, string> simpleKeys;



        public Dictionary<string, string> Users

        {

            get { return users; }

            set { users = value; }

        }



        public Dictionary<int, string> SimpleKeys

        {

            get { return simpleKeys; }

            set { simpleKeys = value; }

        }



    }

}
