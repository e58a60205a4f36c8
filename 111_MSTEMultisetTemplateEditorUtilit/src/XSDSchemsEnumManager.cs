using System;
using Fenvevo.Device.Services.MultiSetService;

namespace MSTE.MultisetTemplateEditorUtilites
{
    /// <summary>
    /// Which template schema belongs to which settings service.
    /// </summary>
    public static class XSDSchemsEnumManager
    {
        private const string SchemaSuffix = "XMLSchema";
        private const string ServiceSuffix = "Service";

        /// <summary>
        /// Whether <paramref name="schema"/> is the schema of <paramref name="service"/>'s files:
        /// the schema's name less "XMLSchema" and the service type's name less "Service" are the
        /// same, or one ends with the other (DeviceDocumentBoxXMLSchema and DocumentBoxService).
        /// </summary>
        public static bool CompareSchemaAndServiceTypes(AllXSDSchems schema, IMultiSetService service)
        {
            string schemaName = schema.ToString();
            if (schemaName.EndsWith(SchemaSuffix, StringComparison.Ordinal))
            {
                schemaName = schemaName.Substring(0, schemaName.Length - SchemaSuffix.Length);
            }
            string serviceName = service.GetType().Name;
            if (serviceName.EndsWith(ServiceSuffix, StringComparison.Ordinal))
            {
                serviceName = serviceName.Substring(0, serviceName.Length - ServiceSuffix.Length);
            }
            return schemaName.EndsWith(serviceName, StringComparison.OrdinalIgnoreCase)
                || serviceName.EndsWith(schemaName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
