/*
 * Reads two XML files embedded in the assembly into bags of alert-mapping entries. Load builds the
 * detailed entries that are matched on severity, group, index, location, training level and code,
 * and LoadCompetitor builds the code-only entries. Every alert element is parsed through GetValue
 * and GetIntValue, which log and throw on a missing, empty or non-integer tag, so a single bad
 * element aborts the whole load rather than being skipped.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Xml.Linq;

namespace NetGW.Worker.EvriZa.Services.Conf
{
    internal class AlertStatusIdentifierLoader
    {
        private static readonly Lazy<ILogger<AlertStatusIdentifierLoader>> _lazyLogger = IoC.Instance().GetLazy<ILogger<AlertStatusIdentifierLoader>>();
        private static ILogger<AlertStatusIdentifierLoader> _logger => _lazyLogger.Value;

        /// <summary>
        /// Manifest resource names; each must equal the embedded file's namespace-qualified name,
        /// or GetManifestResourceStream returns null.
        /// </summary>
        private const string _xmlPath = "NetGW.Worker.EvriZa.Services.Conf.AlertStatusIdentifier.xml";
        private const string _xmlPathCompetitor = "NetGW.Worker.EvriZa.Services.Conf.AlertStatusIdentifierCompetitor.xml";

        internal static ConcurrentBag<AlertStatusIdentifierModel> Load()
        {
            var doc = XDocument.Load(typeof(AlertStatusIdentifierLoader).Assembly.GetManifestResourceStream(_xmlPath));

            var result = new ConcurrentBag<AlertStatusIdentifierModel>();
            foreach (var elem in doc.Descendants("alert"))
            {
                // ColorModelAlert is true whenever a color_model_alert element exists, whatever
                // its content; the other three tags are required integers.
                var alert = new AlertStatusIdentifierModel
                {
                    ColorModelAlert = elem.Element("color_model_alert") != null,
                    Category = GetIntValue(elem, "category"),
                    Code = GetIntValue(elem, "code"),
                    Group = GetIntValue(elem, "group"),
                };
                var val = GetValue(elem, "group_index");
                // Either wildcard sets AnyGroupIndex and leaves GroupIndex null; for example "2"
                // sets GroupIndex to 2, while "x" logs and throws.
                if (val == "*" || val== "prtInputIndex")
                {
                    alert.AnyGroupIndex = true;
                }
                else
                {
                    if (!int.TryParse(val, out int _))
                    {
                        string error = "Cannot convert value tagname=group_index, value=" + val;
                        _logger.LogError(error);
                        throw new Exception(error);
                    }
                    // The tag is read again here; the check above only gives a tag-specific error
                    // before this point.
                    alert.GroupIndex = GetIntValue(elem, "group_index");
                }

                val = GetValue(elem, "location");
                // Only "*" counts as a wildcard for location; Location then stays 0 and
                // AnyLocation carries the meaning.
                if (val == "*")
                {
                    alert.AnyLocation= true;
                }
                else
                {
                    if (!int.TryParse(val, out int _))
                    {
                        string error = "Cannot convert value tagname=location, value=" + val;
                        _logger.LogError(error);
                        throw new Exception(error);
                    }
                    alert.Location = int.Parse(val);
                }

                alert.SeverityLevel = GetIntValue(elem, "severity_level");
                alert.StatusIdentifier = GetValue(elem, "statusIdentifier");
                alert.TrainingLevel = GetIntValue(elem, "training_level");

                result.Add(alert);
            }

            return result;
        }

        internal static ConcurrentBag<AlertStatusIdentifierCompetitorModel> LoadCompetitor()
        {
            var doc = XDocument.Load(typeof(AlertStatusIdentifierLoader).Assembly.GetManifestResourceStream(_xmlPathCompetitor));

            var result = new ConcurrentBag<AlertStatusIdentifierCompetitorModel>();
            foreach (var elem in doc.Descendants("alert"))
            {
                // Only code has to be an integer; the other five tags are required but kept as
                // text.
                var alert = new AlertStatusIdentifierCompetitorModel(
                GetIntValue(elem, "code"), 
                GetValue(elem, "statusId"),
                GetValue(elem, "detail"),
                GetValue(elem, "category"),
                GetValue(elem, "type"),
                GetValue(elem, "subCode"));
                
                result.Add(alert);
            }

            return result;
        }


        private static int GetIntValue(XElement alertElem, string tagName)
        {
            string value = GetValue(alertElem, tagName);
            // For example "15" gives 15, while "1.5" or "abc" logs and throws.
            if (!int.TryParse(value, out int result))
            {
                string error = "Cannot convert value tagname=" + tagName + ", value=" + value;
                _logger.LogError(error);
                throw new Exception(error);
            }

            return result;
        }

        private static string GetValue(XElement alertElem, string tagName)
        {
            var tag = alertElem.Element(tagName);
            // An element that is present but empty is treated the same as a missing one.
            if (tag == null || string.IsNullOrEmpty(tag.Value))
            {
                string error = "Cannot find tagname=" + tagName + " element";
                _logger.LogError(error);
                throw new Exception(error);
            }

            return tag.Value;
        }

    }
}
