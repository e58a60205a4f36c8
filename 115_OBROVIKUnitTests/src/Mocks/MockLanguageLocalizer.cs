/*
 * Test double for ILanguageLocalizer whose Localize answers from the dictionary when one was
 * supplied, otherwise returns the one fixed string for every key.
 */
using OBROVIK.Utility.Common.Email.Abstract;
using System;
using System.Collections.Generic;

namespace OBROVIK.UnitTests.Mocks
{
	internal class  MockLanguageLocalizer : ILanguageLocalizer
	{
		private string localizedString = null;
		private Dictionary<string, string> localizedDictionary = null;

		public MockLanguageLocalizer(string localizedString) : base()
		{
			this.localizedString = localizedString;
		}
		public MockLanguageLocalizer(Dictionary<string, string> localizedDictionary) : base()
		{
			this.localizedDictionary = localizedDictionary;
		}
		public string Localize(string resourceKey)
		{
			if (localizedDictionary != null)
			{
				string s = null;
				// A key missing from the dictionary throws ArgumentException instead of returning
				// null.
				if (!localizedDictionary.TryGetValue(resourceKey, out s))
				{
					throw new ArgumentException($"Resource dictionary doesn't contain {resourceKey} key");
				}
				return s;
			}
			else if (localizedString != null)
			{
				return localizedString;
			}
			// Reached only when the constructor argument was null.
			throw new Exception("Mock language params are null");
		}
	}
}
