/*
 * Holds a one-way table from TKey to TValue that derived converters fill in Init, and answers
 * lookups in both directions. GetValue reads the dictionary directly, while GetKey scans the
 * entries for the first equal value. On a miss, the lookup either returns DefaultValue or
 * DefaultKey, or throws ArgumentException carrying the missing item's text. Which one happens
 * depends on ThrowExceptionIfNotFound, which can be changed after construction.
 */
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Convertors
{
    /// <summary> This entity class is a description of concret enitity.</summary> 
    public abstract class BaseMapConverter<TKey, TValue>
    {
        /// <summary>
        /// Called from the base constructor, so it runs before any derived constructor body; state
        /// set in those bodies is not yet available here.
        /// </summary>
        protected abstract void Init();

        /// <summary>
        /// Keys are unique, so adding the same key twice in Init throws ArgumentException.
        /// </summary>
        protected readonly Dictionary<TKey, TValue> Map = new Dictionary<TKey, TValue>();

        /// <summary>
        /// </summary>
        /// <param name="defaultKey"></param>
        /// <param name="defaultValue"></param>
        /// <param name="throwExceptionIfNotFound"></param>
        protected BaseMapConverter(TKey defaultKey, TValue defaultValue, bool throwExceptionIfNotFound)
        {
            DefaultKey = defaultKey;
            DefaultValue = defaultValue;
            ThrowExceptionIfNotFound = throwExceptionIfNotFound;

            Init();
        }

        public TKey DefaultKey { get; set; }

        public TValue DefaultValue { get; set; }

        public bool ThrowExceptionIfNotFound { get; set; }

        public bool ContainsKey(TKey key)
        {
            return Map.ContainsKey(key);
        }

        public bool ContainsValue(TValue value)
        {
            return Map.ContainsValue(value);
        }

        public TValue GetValue(TKey key)
        {
            TValue value = DefaultValue;

            if (ContainsKey(key))
            {
                value = Map[key];
            }
            else if (ThrowExceptionIfNotFound)
            {
                throw new ArgumentException("" + key);
            }

            return value;
        }

        public TKey GetKey(TValue value)
        {
            TKey key = DefaultKey;

            bool exist = false;
            // This is a linear scan; if several keys share a value, the first one met in the
            // dictionary's enumeration wins.
            foreach (TKey valueKey in Map.Keys)
            {
                if (Map[valueKey].Equals(value))
                {
                    key = valueKey;
                    exist = true;
                    break;
                }
            }

            if (!exist && ThrowExceptionIfNotFound)
            {
                throw new ArgumentException("" + value);
            }

            return key;
        }
    }
}
