/*
 * Holds phase-1 settings as three strings, a string list and ten nullable flags. RegisterValue
 * sets a flag chosen by its name through reflection. Equals compares two instances loosely: a null
 * value on either side matches anything. Init registers the property names that FillXmlElement
 * later writes as child elements, in that order, skipping null values. Clone gives the copy its
 * own list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public class IPSecIKE1 : BaseDeviceControllerType
    {
        public IPSecIKE1() {
            // Both constructors start ListDeffieHellman as an empty list, not null; the flags
            // start without a value.
            ListDeffieHellman = new List<string>();
        }

        public IPSecIKE1(string diffieHellmanMode, string lifeTime, string ikePhase1Mode) {
            ListDeffieHellman = new List<string>();
            DiffieHellmanMode = diffieHellmanMode;
            LifeTime = lifeTime;
            IkePhase1Mode = ikePhase1Mode;
        }

        /// <summary>
        /// DiffieHellmanMode 
        /// </summary>
        public string DiffieHellmanMode { get; set; }

         /// <summary>
         /// ListDeffieHellman 
         /// </summary>
         public List<string> ListDeffieHellman { get; set; }

        /// <summary>
        /// LifeTime
        /// </summary>
        public string LifeTime { get; set; }

        /// <summary>
        /// IkePhase1Mode
        /// </summary>
        public string IkePhase1Mode { get; set; }

        /// <summary>
        /// 3DES
        /// </summary>
        public bool? _3DES { get; set; }

        /// <summary>
        /// AES
        /// </summary>
        public bool? AES { get; set; }

        /// <summary>
        /// AES_CBC_192
        /// </summary>
        public bool? AES_CBC_192 { get; set; }

        /// <summary>
        /// AES_CBC_256
        /// </summary>
        public bool? AES_CBC_256 { get; set; }

        /// <summary>
        /// MD5
        /// </summary>
        public bool? MD5 { get; set; }

        public bool? SHA1 { get; set; }

        /// <summary>
        /// SHA256
        /// </summary>
        public bool? SHA256 { get; set; }

        /// <summary>
        /// SHA384
        /// </summary>
        public bool? SHA384 { get; set; }

        /// <summary>
        /// SHA512
        /// </summary>
        public bool? SHA512 { get; set; }

        /// <summary>
        /// AES_XCBC
        /// </summary>
        public bool? AES_XCBC { get; set; }

        /// <summary>
        /// 根据属性名称，给相应属性赋值，目前设计仅支持类型为Nullable<bool>的属性
        /// </summary>
        /// <param name="name">属性名称</param>
        public void RegisterValue(string name, bool? register)
        {
            // A null or empty name leaves every property unchanged.
            if (!string.IsNullOrEmpty(name))
            {
                // typeof(IPSecIKE1), rather than GetType(), is scanned, so for a subclass instance
                // only the properties visible on IPSecIKE1 can be set.
                PropertyInfo[] prototal = typeof(IPSecIKE1).GetTypeInfo().GetProperties();
                foreach (PropertyInfo item in prototal)
                {
                    // Only bool? properties whose name matches exactly and case-sensitively are
                    // set: RegisterValue("SHA256", true) sets SHA256, while "sha256" or "LifeTime"
                    // (a string property) change nothing.
                    if (item.PropertyType == typeof(System.Nullable<bool>))
                        if (item.Name.Equals(name))
                            item.SetValue(this, register, null);
                }
            }
        }

        /// <summary>
        /// Returns false for null or a non-IPSecIKE1 argument; ListDeffieHellman takes no part in
        /// the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj is IPSecIKE1)
            {
                var tpsobj = (IPSecIKE1)obj;
                // A null string on either side counts as a match, so LifeTime "A" against null
                // leaves result true, while "A" against "B" makes it false.
                result = (DiffieHellmanMode == null) || (tpsobj.DiffieHellmanMode == null) ||
                        DiffieHellmanMode == tpsobj.DiffieHellmanMode;
                result &= (IkePhase1Mode == null) || (tpsobj.IkePhase1Mode == null) ||
                    IkePhase1Mode == tpsobj.IkePhase1Mode;
                result &= (LifeTime == null) || (tpsobj.LifeTime == null) ||
                LifeTime == tpsobj.LifeTime;

                // A flag is compared only when both sides have a value: true against null passes,
                // true against false fails.
                result &= (_3DES.HasValue && tpsobj._3DES.HasValue) ? _3DES.Value == tpsobj._3DES.Value : true;
                result &= (AES.HasValue && tpsobj.AES.HasValue) ? AES.Value == tpsobj.AES.Value : true;
                result &= (MD5.HasValue && tpsobj.MD5.HasValue) ? MD5.Value == tpsobj.MD5.Value : true;
                result &= (SHA1.HasValue && tpsobj.SHA1.HasValue) ? SHA1.Value == tpsobj.SHA1.Value : true;
                result &= (AES_CBC_192.HasValue && tpsobj.AES_CBC_192.HasValue) ? AES_CBC_192.Value == tpsobj.AES_CBC_192.Value : true;
                result &= (AES_CBC_256.HasValue && tpsobj.AES_CBC_256.HasValue) ? AES_CBC_256.Value == tpsobj.AES_CBC_256.Value : true;
                result &= (SHA256.HasValue && tpsobj.SHA256.HasValue) ? SHA256.Value == tpsobj.SHA256.Value : true;
                result &= (SHA384.HasValue && tpsobj.SHA384.HasValue) ? SHA384.Value == tpsobj.SHA384.Value : true;
                result &= (SHA512.HasValue && tpsobj.SHA512.HasValue) ? SHA512.Value == tpsobj.SHA512.Value : true;
                result &= (AES_XCBC.HasValue && tpsobj.AES_XCBC.HasValue) ? AES_XCBC.Value == tpsobj.AES_XCBC.Value : true;
            }
            return result;
        }

        /// <summary>
        /// FillXmlElement walks this list, so this order is the order of the written elements;
        /// ListDeffieHellman is not registered and is never written.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("DiffieHellmanMode");
            savePropertiesNames.Add("LifeTime");
            savePropertiesNames.Add("IkePhase1Mode");
            savePropertiesNames.Add("AES");
            savePropertiesNames.Add("_3DES");
            savePropertiesNames.Add("AES_CBC_192");
            savePropertiesNames.Add("AES_CBC_256");
            savePropertiesNames.Add("MD5");
            savePropertiesNames.Add("SHA1");
            savePropertiesNames.Add("SHA256");
            savePropertiesNames.Add("SHA384");
            savePropertiesNames.Add("SHA512");
            savePropertiesNames.Add("AES_XCBC");
        }

        public override object Clone()
        {
            IPSecIKE1 clone = (IPSecIKE1)base.Clone();
            if (ListDeffieHellman != null)
            {
                // The new list means adding to the clone's ListDeffieHellman leaves this
                // instance's list unchanged; a null list is left as base.Clone returned it.
                clone.ListDeffieHellman = new List<string>(ListDeffieHellman); 
            }
            return clone;
        }

        public override void FillXmlElement(XElement xmlElement)
        {
            if (xmlElement == null)
                return;
           
            foreach (string propertyName in savePropertiesNames)
            {
                // GetType() searches the runtime type; a registered name with no matching property
                // gives null and is skipped.
                PropertyInfo propertyInfo = GetType().GetTypeInfo().GetProperty(propertyName);

                if (propertyInfo != null)
                {
                    object propertyValue = propertyInfo.GetValue(this, null);
                    // Null strings and flags without a value are omitted; a set flag goes to
                    // AddElement via ToString, so AES = true is written with the text "True".
                    if (propertyValue != null)
                    {
                        AddElement(xmlElement, propertyName, propertyValue.ToString());
                    }
                }
            }
        }
    }
}
