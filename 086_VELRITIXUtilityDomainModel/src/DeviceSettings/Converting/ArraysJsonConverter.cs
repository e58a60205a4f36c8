/*
 * Reads a JSON value that is either a primitive or an arbitrarily nested array into plain CLR
 * objects: integers become int, floats become double, strings stay strings, and arrays become
 * object?[] built recursively by ReadArray. The converter is read-only, and writing throws
 * NotSupportedException. Any other token, including null, a boolean or an object, raises an
 * exception naming the JSON path. These int, string and nested object[] shapes are the ones
 * MergeEntities type-checks.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Converting
{
    public class ArraysJsonConverter : JsonConverter
    {
        public override bool CanRead { get { return true; } }
        public override bool CanWrite { get { return false; } }

        /// <summary>
        /// Returns true for every type, so the converter places no limit on which target it is
        /// applied to.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            if(reader.TokenType == JsonToken.StartArray)
            {
                // Loading the whole array into a JArray consumes the reader up to the matching end
                // token, leaving the reader positioned after the array.
                var jsonArray = JArray.Load(reader);
                return ReadArray(jsonArray);                
            }
            else if(reader.TokenType == JsonToken.Integer)
            {
                // Json.NET reports integer tokens as long, so the value is unboxed to long first
                // and then narrowed to Int32.
                long value = (long)reader.Value!;
                return (Int32)value;
            }
            else if(reader.TokenType == JsonToken.String)
            {
                return reader.Value;
            }
            else if(reader.TokenType == JsonToken.Float)
            {
                return (double)reader.Value!;
            }
            else
            {
                throw new Exception($"Unsupported constraints json value at '{reader.Path}': primitive value or array expected");
            }
        }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Walks the tokens in order and rebuilds the same nesting. For example, [1, "a", [2.5]]
        /// becomes { 1, "a", { 2.5 } }, with 1 stored as int and 2.5 as double.
        /// </summary>
        private object?[] ReadArray(JArray array)
        {
            var result = new List<object?>(array.Count);
            foreach (var item in array)
            {
                switch(item.Type)
                {
                    case JTokenType.Array:
                        {
                            result.Add(ReadArray((JArray)item));
                            break;
                        }
                    case JTokenType.Integer:
                        {
                            var jsonValue = (JValue)item;
                            var i = (int)(long)jsonValue.Value!;
                            result.Add(i);
                            break;
                        }
                    case JTokenType.String:
                        {
                            result.Add(((JValue)item).Value);
                            break;
                        }
                    case JTokenType.Float:
                        {
                            var jsonValue = (JValue)item;
                            var f = (double)jsonValue.Value!;
                            result.Add(f);
                            break;
                        }
                    // Comments inside the array are dropped, so they add no element and do not
                    // shift the positions of later elements.
                    case JTokenType.Comment:
                        {
                            break;
                        }
                    default:
                        {
                            // Nulls, booleans and objects inside an array are rejected in the same
                            // way as at the top level.
                            throw new Exception($"Unsupported constraints json value '{item}'': primitive value or array expected");
                        }
                }
            }
            return result.ToArray();
        }
    }

}
