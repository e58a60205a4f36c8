/*
 * Describes a printer configuration as four string settings and gives it a loose equality in which
 * an empty value matches anything. The nested LogicalPrinterComparison applies that Equals element
 * by element to two lists. Init registers all four strings in savePropertiesNames.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Represempts logical printer
    /// </summary>
    public class LogicalPrinter : BaseDeviceControllerType
    {
        private string bidirectionalPrinting;
        private string port;
        private string startJobString;
        private string endJobString;

        public string BidirectionalPrinting
        {
            get { return bidirectionalPrinting; }
            set { bidirectionalPrinting = value; }
        }

        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        public string StartJobString
        {
            get { return startJobString; }
            set { startJobString = value; }
        }

        public string EndJobString
        {
            get { return endJobString; }
            set { endJobString = value; }
        }

        #region public override bool Equals(object obj)

        /// <summary>
        /// All four strings must match. A string matches when either side is null or empty, or when
        /// both are equal by ordinal, case-sensitive comparison. Because empty acts as a wildcard
        /// on both sides, the result is symmetric but not transitive: Port "A" equals an empty Port
        /// and an empty Port equals "B", yet "A" and "B" differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            // Null, or any object that is not a LogicalPrinter, gives false.
            if (obj is LogicalPrinter)
            {
                LogicalPrinter compare = (LogicalPrinter) obj;
                result = (String.IsNullOrEmpty(compare.BidirectionalPrinting) || String.IsNullOrEmpty(BidirectionalPrinting) ||
                         compare.BidirectionalPrinting.Equals(BidirectionalPrinting))
                         && (String.IsNullOrEmpty(compare.Port) || String.IsNullOrEmpty(Port) ||
                         compare.Port.Equals(Port))
                         && (String.IsNullOrEmpty(compare.StartJobString) || String.IsNullOrEmpty(StartJobString) ||
                         compare.StartJobString.Equals(StartJobString))
                         && (String.IsNullOrEmpty(compare.EndJobString) || String.IsNullOrEmpty(EndJobString) ||
                         compare.EndJobString.Equals(EndJobString));
            }
            return result;
        }

        #endregion

        protected override void Init()
        {
            savePropertiesNames.Add("BidirectionalPrinting");
            savePropertiesNames.Add("Port");
            savePropertiesNames.Add("StartJobString");
            savePropertiesNames.Add("EndJobString");
        }

        #region --LogicalPrinterComparison--

        /// <summary>
        /// LogicalPrinter comparison
        /// </summary>
        public sealed class LogicalPrinterComparison : System.Collections.Generic.List<LogicalPrinter>
        {
            #region public static bool Compare(IList firstCollection, IList secondCollection)

            /// <summary>
            /// Compares two lists position by position, so the same printers in a different order
            /// compare unequal. Two null lists are equal, while a single null list or a count
            /// mismatch is not. The loop stops at the first pair for which Equals on the first
            /// list's element returns false. A null element in the first list throws
            /// NullReferenceException.
            /// </summary>
            public static bool Compare(System.Collections.IList firstCollection, System.Collections.IList secondCollection)
            {
                if (firstCollection == null && secondCollection == null)
                {
                    return true;
                }

                if (firstCollection == null || secondCollection == null)
                {
                    return false;
                }

                bool result = true;
                if (firstCollection.Count != secondCollection.Count)
                {
                    return false;
                }

                for (int i = 0; i < firstCollection.Count; i++)
                {
                    if (!firstCollection[i].Equals(secondCollection[i]))
                    {
                        result = false;
                        break;
                    }
                }

                return result;
            }

            #endregion
        }   

        #endregion
    }
}
