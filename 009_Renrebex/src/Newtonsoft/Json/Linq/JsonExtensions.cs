using System;
using System.Collections.Generic;
using System.Linq;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;

namespace Newtonsoft.Json.Linq
{
    public static class JsonExtensions
    {
        /// <summary>
        /// Parses the property as string value, regardless if the value is a string in double quotes, a number or a boolean.
        /// </summary>
        /// <returns>The string value of the property.</returns>
        /// <param name="jObject">JSON object containing the property.</param>
        /// <param name="propertyName">Name of the property.</param>
        public static string ParseProperty(this JObject jObject, string propertyName)
        {
            return jObject.ParseProperty<string>(propertyName);
        }

        /// <summary>
        /// Parses the property as string or number value, regardless if the value is a string in double quotes or a number.
        /// This calls JToken.Value, read documentation (https://www.newtonsoft.com/json/help/html/T_Newtonsoft_Json_Linq_JToken.htm) for details how the conversion
        /// is done.
        /// </summary>
        /// <returns>The parsed value or if not found or not successfully converted the default value.</returns>
        /// <param name="jObject">JSON object containing the property.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="defaultValue">The value to return in case the JSON property was not found or it cannot be converted to the desired type T</param>
        /// <typeparam name="T">Expected type of the value.</typeparam>
        public static T ParseProperty<T>(this JObject jObject, string propertyName, T defaultValue = default(T))
        {
            // SelectToken accepts a JSON path, so dotted names reach nested values. A present
            // value that cannot be converted throws rather than returning the default.
            JToken token = jObject.SelectToken(propertyName);
            return (token != null) ? token.Value<T>() : defaultValue;
        }

        /// <summary>
        /// Parses the JSON array property.
        /// </summary>
        /// <returns>List of parsed values.</returns>
        /// <param name="jObject">JSON object containing the property.</param>
        /// <param name="propertyName">Name of the property, must be a JSON array.</param>
        /// <typeparam name="T">Expected type of the value.</typeparam>
        public static T[] ParseArrayProperty<T>(this JObject jObject, string propertyName)
        {
            JToken token = jObject.SelectToken(propertyName);
            // Returns null, not an empty array, when the property is missing or not an array.
            if (token != null && token is JArray)
            {
                JArray jsonArray = (JArray)token;

                List<T> parsedValues = new List<T>();
                // Values() yields the child tokens of the array.
                foreach (var arrayItem in jsonArray.Values())
                {
                    parsedValues.Add(arrayItem.Value<T>());
                }
                return parsedValues.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Tries to create a list from given token.
        /// This method exists due to the .NET Library we're using for phone doesn't have the AsList<T> methods that .NET Core got.
        /// The missing method is added as an extension for phone
        /// </summary>
        /// <returns>The list (always, creates a list with the value if the token is not an list itself).</returns>
        public static List<T> AsList<T>(this JToken token)
        {
            try
            {
                if (token.Type == JTokenType.Array)
                {
                    // T[] in case of string list would return string[], but we expect List<string>, so convert the T[] to List<string>
                    return token.ToObject<List<T>>();
                }
                else
                {
                    // Single value convert to list
                    T parsedValue = token.ToObject<T>();
                    if(parsedValue != null)
                    {
                        List<T> singleValueList = new List<T>(1);
                        singleValueList.Add(parsedValue);
                        return singleValueList;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorT("JsonExtensions", ex, $"Exception parsing JToken AsList<{typeof(T).ToString()}>()");
            }

            return new List<T>(0);
        }
    }
}
