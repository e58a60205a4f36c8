/*
 * Resolves KMWS response and error types by name through reflection. The static constructor
 * creates the logger and caches the assembly that holds KmwsDeviceController. GetKmwsResponseType
 * builds a "get_<prefix>Response" type name and then follows a dotted property path from that
 * type. It returns the full name of the last property's type, or null if any step fails.
 * GetErrorResponseType looks up "<assembly>.<prefix>" in a cached assembly.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController {
    internal sealed class CoreServiceLoader {
        #region Field

        /// <summary>
        /// When the caller passes this name, GetKmwsResponseType appends ".SoapAdapters" and
        /// resolves the type with Type.GetType instead of the cached assembly. GetAssemblyName also
        /// falls back to this name.
        /// </summary>
        public const string KMWS_SOAP_ASSEMBLY_NAME = "VELRITIX.AccessDevice.DeviceController.SOAP";

        private static readonly ILogger<CoreServiceLoader> Logger;
        private static readonly Assembly Obrovik_ControllerAssembly;
        private static readonly Assembly Velritix_ControllerAssembly;

        private static string Assembly_Name = null;

        #endregion

        #region Constructor

        static CoreServiceLoader() {
            Logger = OBROVIK.Utility.Common.Log.Logger.Create<CoreServiceLoader>();

            try {
                Obrovik_ControllerAssembly = typeof(KmwsDeviceController).GetTypeInfo().Assembly;
                Velritix_ControllerAssembly = typeof(KmwsDeviceController).GetTypeInfo().Assembly;

            } catch (Exception se) {
                Logger.LogError("CoreServiceLoader(): exception is caught {0}", se.Message);
            }
        }
        #endregion

        #region Method

        //Kmwsのコントローラから、レスポンスのGenericTypeの要素を分解し、そのTypeを返します
        public string GetKmwsResponseType(string getterPropertyAccess, string prefix, string assemblyName) {
            string ret = null;
            string assemblyBuf = assemblyName;
            bool isSOAP = false;
            // Example: this name with prefix "Status" gives
            // "VELRITIX.AccessDevice.DeviceController.SOAP.SoapAdapters.get_StatusResponse".
            if (string.CompareOrdinal(KMWS_SOAP_ASSEMBLY_NAME, assemblyBuf) == 0) {
                isSOAP = true;
                assemblyBuf = string.Format("{0}.{1}", assemblyBuf, "SoapAdapters");
            }
            //現在は、KmwsControllerからしか返さないので、そのAssemblyでクラスを特定する
            string typeName = string.Format("{0}.get_{1}Response", assemblyBuf, prefix);
            Type type;
            if (isSOAP)
                type = Type.GetType(typeName);
            else
                type = Velritix_ControllerAssembly.GetType(typeName);
            //GenericTypeの要素を先頭から検索 
            foreach (string propertyName in getterPropertyAccess.Split('.')) {
                // Once type becomes null, the remaining path segments are skipped, so a missing
                // type or property makes the method return null.
                if (type != null) {
                    PropertyInfo child = type.GetTypeInfo().GetProperty(propertyName);
                    if (child == null) {
                        type = null;
                        break;
                    }

                    // Types under the VELRITIX namespace are looked up in the cached assembly.
                    // Other types go through Type.GetType, which finds a type by its full name
                    // only in the calling assembly or the core library.
                    if (IsObrovikClass(child.PropertyType.FullName)) {
                        type = Velritix_ControllerAssembly.GetType(child.PropertyType.FullName);
                    }
                    else {
                        type = Type.GetType(child.PropertyType.FullName);
                    }
                }
            }

            if (type != null) {
              ret = type.FullName;
            }
            return ret;
        }

        //KmwsのエラーレスポンスのGenericTypeを添え字を元に返す
        public Type GetErrorResponseType(string prefix, string assemblyName) {
            string typeName = string.Format("{0}.{1}", assemblyName, prefix);
            Type type;
            if (IsObrovikClass(assemblyName)) {
                type = Obrovik_ControllerAssembly.GetType(typeName);
            }
            else {
                type = Velritix_ControllerAssembly.GetType(typeName);
            }
            return type;
        }

        //KmwsがCoreのアセンブリを利用するのに必要
        public string GetAssemblyName(string assemblyName) {
            // A null or empty name selects the SOAP assembly name.
            if (!string.IsNullOrEmpty(assemblyName)) {
                return assemblyName;
            }
            else {
                return KMWS_SOAP_ASSEMBLY_NAME;
            }
        }

        /// <summary>
        /// Matches by prefix, so "VELRITIX.AccessDevice.DeviceController.SOAP" also returns true.
        /// </summary>
        public static bool IsObrovikClass(string clazzName) {
            return clazzName.StartsWith("VELRITIX.AccessDevice.DeviceController");
        }

        #endregion
    }

}
