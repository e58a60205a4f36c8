using System;

using NUnit.Framework;

namespace VELRITIX.UnitTests
{
    /// <summary>
    /// This attribute is used to preserve test-case>requirement linkage
    /// JIRA connector parses text from NUnit Xml and finds this field to add links on requirements for test cases.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class OBROVIKTestCaseIdAttribute : PropertyAttribute
    {
        /// <summary>
        /// The id is passed to PropertyAttribute so it appears as a property in the NUnit XML
        /// results.
        /// </summary>
        public OBROVIKTestCaseIdAttribute(string testCaseId)
            : base(testCaseId)
        {
        }
    }
}
