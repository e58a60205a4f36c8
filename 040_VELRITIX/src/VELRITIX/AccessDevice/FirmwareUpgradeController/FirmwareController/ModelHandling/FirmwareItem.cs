/*
 * Carries the fields of one firmware entry. An internal constructor takes seven strings and an
 * array of model names and keeps each in a readonly field. Read-only properties return them as
 * stored.
 */
using System;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling
{
    public class FirmwareItem
    {
        readonly string _key;
        readonly string[] _models;
        readonly string _type;
        readonly string _category;
        readonly string _compLogic;
        readonly string _codename;
        readonly string _resetVersion;
        readonly string _optional;

        /// <summary>
        /// No argument is checked, so nulls are kept and returned unchanged.
        /// </summary>
        internal FirmwareItem(string key, string[] models, string type, string category, string compLogic, string codename, string resetVersion, string optional)
        {
            _key = key;
            _models = models;
            _type = type;
            _category = category;
            _compLogic = compLogic;
            _codename = codename;
            _resetVersion = resetVersion;
            _optional = optional;
        }

        public string Key { get { return _key; } }
        /// <summary>
        /// Returns the same array the constructor received, so changes to its elements are visible
        /// to every holder of this item.
        /// </summary>
        public string[] Models { get { return _models; } }
        public string Type { get { return _type; } }
        public string Category { get { return _category; } }
        public string CompLogic { get { return _compLogic; } }
        public string Codename { get { return _codename; } }
        public string ResetVersion { get { return _resetVersion; } }
        public string Optional { get { return _optional; } }

    }
}
