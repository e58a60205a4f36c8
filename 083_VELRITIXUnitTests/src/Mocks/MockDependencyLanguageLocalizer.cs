/*
 * Test ILanguageLocalizer that either answers every key with one fixed string or looks keys up in
 * a supplied dictionary.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.Common.Email.Abstract;

namespace VELRITIX.UnitTests.Mocks
{
    class MockDependencyLanguageLocalizer : ILanguageLocalizer
    {
        private string localizedValue;
        private Dictionary<string, string> resources;
        public MockDependencyLanguageLocalizer(string value)
        {
            this.localizedValue = value;
        }

        public MockDependencyLanguageLocalizer(Dictionary<string, string> resourceDictionary)
        {
            this.resources = resourceDictionary;
        }

        public string Localize(string resourceKey)
        {
            // When a dictionary is supplied it takes precedence, and an unknown key throws
            // ArgumentException instead of falling back.
            if (this.resources != null)
            {
                if (!this.resources.TryGetValue(resourceKey, out var text))
                {
                    throw new ArgumentException($"Resource dictionary doesn't contain {resourceKey} key");
                }
                return text;
            }
            // Reached after the string constructor; a null string or a null dictionary leaves both
            // fields null, so Localize throws.
            if (this.localizedValue != null)
            {
                return this.localizedValue;
            }
            else throw new Exception("Mock language params are null");
        }
    }
}
