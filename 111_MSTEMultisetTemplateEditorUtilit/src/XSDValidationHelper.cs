/*
 * Checks a template file's XML documents: each one must parse and, when any schemas are loaded,
 * match at least one of them. ReadDocuments gives the whole file as one text, or one text per .xml
 * entry of a .zip. LoadSchemas builds one XmlSchemaSet for each enum value whose embedded .xsd
 * exists. ValidateFile parses each document, then runs Validate with each schema in turn. The file
 * fails if any document fails, and the errors of unmatched schemas are gathered per schema into
 * results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Schema;

namespace MSTE.MultisetTemplateEditorUtilites
{
    /// <summary>
    /// Checks a template file against the template schemas (AllXSDSchems). A schema is read from
    /// the plug-in's embedded resource "MSTE.MultisetTemplateEditorUtilites.Schemas.&lt;name&gt;.xsd";
    /// a schema that is not embedded is not checked against. The first commit holds no schema
    /// files, so as built here only the files' being well-formed XML is checked.
    /// </summary>
    public static class XSDValidationHelper
    {
        /// <summary>
        /// The enum value's name and ".xsd" are appended to form the resource name, one resource
        /// per schema.
        /// </summary>
        private const string SchemaResourcePrefix = "MSTE.MultisetTemplateEditorUtilites.Schemas.";

        /// <summary>
        /// True when each XML document of <paramref name="fileName"/> (the file, or each .xml
        /// entry of a multi-file .zip template) is well-formed and matches at least one schema.
        /// For a document that matches none, <paramref name="results"/> gets each schema's
        /// errors under that schema.
        /// </summary>
        public static bool ValidateFile(string fileName, out Dictionary<AllXSDSchems, List<String>> results)
        {
            results = new Dictionary<AllXSDSchems, List<String>>();
            Dictionary<AllXSDSchems, XmlSchemaSet> schemas = LoadSchemas();
            // This stays true for a .zip with no .xml entries, since the loop body never runs.
            bool isValid = true;

            foreach (string document in ReadDocuments(fileName))
            {
                try
                {
                    // A malformed document counts as invalid but adds nothing to results, because
                    // it never reaches the schema checks.
                    new XmlDocument().LoadXml(document);
                }
                catch (XmlException)
                {
                    isValid = false;
                    continue;
                }
                // With no schema loaded, parsing alone decides whether a document passes.
                if (schemas.Count == 0)
                {
                    continue;
                }

                var errorsBySchema = new Dictionary<AllXSDSchems, List<String>>();
                bool matchesOne = false;
                foreach (KeyValuePair<AllXSDSchems, XmlSchemaSet> schema in schemas)
                {
                    List<String> errors = Validate(document, schema.Value);
                    if (errors.Count == 0)
                    {
                        matchesOne = true;
                        // The first schema that reports no errors ends the search. Errors from
                        // schemas tried before it are dropped, because errorsBySchema is merged
                        // only when none matched.
                        break;
                    }
                    errorsBySchema[schema.Key] = errors;
                }
                if (!matchesOne)
                {
                    isValid = false;
                    foreach (KeyValuePair<AllXSDSchems, List<String>> pair in errorsBySchema)
                    {
                        // Several failing documents of a .zip append to the same per-schema list,
                        // so one key can hold messages from many entries.
                        if (!results.ContainsKey(pair.Key))
                        {
                            results[pair.Key] = new List<String>();
                        }
                        results[pair.Key].AddRange(pair.Value);
                    }
                }
            }
            return isValid;
        }

        private static Dictionary<AllXSDSchems, XmlSchemaSet> LoadSchemas()
        {
            var schemas = new Dictionary<AllXSDSchems, XmlSchemaSet>();
            foreach (AllXSDSchems schema in Enum.GetValues(typeof(AllXSDSchems)))
            {
                using (Stream stream = typeof(XSDValidationHelper).Assembly.GetManifestResourceStream(SchemaResourcePrefix + schema + ".xsd"))
                {
                    // A schema whose resource is not embedded is skipped, so it never appears in
                    // results.
                    if (stream == null)
                    {
                        continue;
                    }
                    var set = new XmlSchemaSet();
                    // An .xsd that does not compile makes Add throw, and that exception leaves
                    // ValidateFile.
                    set.Add(null, XmlReader.Create(stream));
                    schemas[schema] = set;
                }
            }
            return schemas;
        }

        private static IEnumerable<string> ReadDocuments(string fileName)
        {
            var documents = new List<string>();
            // The extension is compared case-insensitively, so ".ZIP" also counts as an archive.
            if (".zip".Equals(Path.GetExtension(fileName), StringComparison.OrdinalIgnoreCase))
            {
                using (ZipArchive archive = ZipFile.OpenRead(fileName))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Matching on FullName includes .xml entries in subfolders; all other
                        // entries are ignored.
                        if (".xml".Equals(Path.GetExtension(entry.FullName), StringComparison.OrdinalIgnoreCase))
                        {
                            using (var reader = new StreamReader(entry.Open()))
                            {
                                documents.Add(reader.ReadToEnd());
                            }
                        }
                    }
                }
            }
            else
            {
                // Any other extension is read whole and treated as a single XML document.
                documents.Add(File.ReadAllText(fileName));
            }
            return documents;
        }

        private static List<String> Validate(string document, XmlSchemaSet schemas)
        {
            var errors = new List<String>();
            var settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.Schemas = schemas;
            // With a handler attached, schema errors are collected as messages instead of being
            // thrown.
            settings.ValidationEventHandler += (sender, e) => errors.Add(e.Message);
            using (XmlReader reader = XmlReader.Create(new StringReader(document), settings))
            {
                // Reading every node is what drives validation, so the loop needs no body.
                while (reader.Read())
                {
                }
            }
            return errors;
        }
    }
}
