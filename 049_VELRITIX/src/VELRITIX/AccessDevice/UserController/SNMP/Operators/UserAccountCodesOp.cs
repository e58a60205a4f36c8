/*
 * Builds the list of account codes a device offers for user assignment, reading them over SNMP
 * through the inherited UserOperator get helpers. GetAccountCodes reads the entry count, then for
 * each 1-based entry fetches the name and, only when the name is non-empty, the code, keeping
 * pairs where both are non-empty.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;

namespace VELRITIX.AccessDevice.UserController.SNMP.Operators
{
    internal class UserAccountCodesOp : UserOperator
    {
        public UserAccountCodesOp(Dictionary<string, string> mibDictionary) : base(mibDictionary) { }

        public List<AccountValue> GetAccountCodes()
        {
            List<AccountValue> accountCodesList = new List<AccountValue>();

            int accountCount = this.GetAccountCount();

            for (int i = 1; i <= accountCount; i++)
            {
                string codeName = this.GetAccountName(i);
                if (codeName != null)
                {
                    if (!string.Empty.Equals(codeName))
                    {
                        string code = this.GetAccountCode(i);
                        if (code != null)
                        {
                            if (!code.Equals(string.Empty))
                            {
                                accountCodesList.Add(new AccountValue(code, codeName));
                            }
                        }
                    }
                }
            }
            // The fixed Other entry is appended after the device entries on every call, so a
            // device reporting zero accounts still yields a one-item list.
            accountCodesList.Add(new AccountValue("Other", "Other"));
            return accountCodesList;
        }
        
        private int GetAccountCount()
        {
            return base.SendGetIntMessage(KEY_ACNT_NUMBER);
        }
        
        private string GetAccountCode(int index)
        {
            return base.SendGetMessage(KEY_ACNT_CODE, index);
        }
        
        private string GetAccountName(int index)
        {
            return base.SendGetMessage(KEY_ACNT_NAME, index);
        }
    }
}
