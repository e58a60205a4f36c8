/*
 * Adapts multi-line text between the engine and the UI: engine text separates lines with a bare
 * line feed, and the UI form uses the platform newline. Vo2Ui rebuilds the text with AppendLine,
 * and Ui2Vo removes every carriage return, so on a platform whose newline is CR LF the two methods
 * undo each other. Values that are not strings pass through unchanged, and any exception is logged
 * and turned into null.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Convertor used to convert multi-line text.
    /// </summary>
    internal class MultiLineConvertor : IPropertyConvertor
    {
        #region Fields

        private static readonly ILogger<MultiLineConvertor> _log = OBROVIK.Utility.Common.Log.Logger.Create<MultiLineConvertor>();

        #endregion Fields

        #region Methods
        
        // Initialize from xml node
        public void Initialize(List<XmlNode> convertorDataNodes, KmwsDeviceController.KmwsProperty property)
        {
        }

        /// <summary>
        /// Convert from engine to ui
        /// </summary>
        /// <param name="valueFromEngine">Text as the actual value</param>
        /// <returns>Text displayed in UI</returns>
        public object Vo2Ui(object valueFromEngine)
        {
            try
            {
                if (valueFromEngine is string)
                {
                    StringBuilder builder = new StringBuilder();

                    string[] lines = ((string)valueFromEngine).Split(new char[] { '\n' });
                    for (int i = 0; i < lines.Length; i++)
                    {
                        // For "a\nb" the lines are "a" and "b"; every line except the last gets
                        // the platform newline, giving "a" + Environment.NewLine + "b" with
                        // nothing added at the end.
                        if (i + 1 < lines.Length)
                        {
                            builder.AppendLine(lines[i]);
                        }
                        else
                        {
                            builder.Append(lines[i]);
                        }
                    }

                    return builder.ToString();
                }
                else
                {
                    return valueFromEngine;
                }
            }
            catch (Exception ex)
            {
                _log.LogError("Vo2Ui(): Exception caught:", ex);
                return null;
            }
        }

        /// <summary>
        /// Convert from ui to engine
        /// </summary>
        /// <param name="valueFromUI">Text displayed in UI</param>
        /// <returns>Text for engine setting</returns>
        public object Ui2Vo(object valueFromUI)
        {
            try
            {
                // Drops every '\r', so "a\r\nb" becomes "a\nb", and a lone '\r' disappears rather
                // than becoming a line break.
                return valueFromUI is string ? ((string)valueFromUI).Replace("\r", "") : valueFromUI;
            }
            catch (Exception ex)
            {
                _log.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }
        
        #endregion Methods
    }
}
