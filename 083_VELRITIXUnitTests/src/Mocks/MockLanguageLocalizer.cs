/*
 * Test double for ILanguageLocalizer that answers Localize from a key-to-text dictionary or with
 * one fixed string, depending on which constructor built it.
 */
using OBROVIK.Utility.Common.Email.Abstract;
using System;
using System.Collections.Generic;

namespace VELRITIX.UnitTests.Mocks
{
    internal class MockLanguageLocalizer : ILanguageLocalizer
    {
        private string localizedString;
        private Dictionary<string, string> localizedDictionary;

        public MockLanguageLocalizer(string localizedString)
        {
            this.localizedString = localizedString;
        }

        public MockLanguageLocalizer(Dictionary<string, string> localizedDictionary)
        {
            this.localizedDictionary = localizedDictionary;
        }

        public string Localize(string resourceKey)
        {
            // The dictionary wins when set, and an unknown key throws ArgumentException instead of
            // falling back to the fixed string.
            if (localizedDictionary != null)
            {
                if (!localizedDictionary.TryGetValue(resourceKey, out string result))
                {
                    throw new ArgumentException($"Resource dictionary doesn't contain {resourceKey} key");
                }
                return result;
            }
            if (localizedString != null)
            {
                return localizedString;
            }
            // Reached only when a constructor got null, since each constructor sets just one
            // field.
            throw new Exception("Mock language params are null");
        }
    }
}
