using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Renrebex.WinUtils.Web
{
    /// <summary>
    /// A base address plus query parameters, kept in the order first set. ToString gives the
    /// whole address with every name and value escaped; bools are written "true"/"false" and
    /// numbers in invariant form.
    /// </summary>
    public class Url
    {
        private readonly string baseUrl;
        private readonly List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();

        public Url(string url)
        {
            baseUrl = url;
        }

        public Url(string format, params object[] args)
            : this(String.Format(CultureInfo.InvariantCulture, format, args))
        {
        }

        /// <summary>
        /// Each "{name}" in the template is replaced by its value from urlParams, unescaped.
        /// </summary>
        public Url(string template, IDictionary<string, string> urlParams)
        {
            var url = new StringBuilder(template);
            if (urlParams != null)
            {
                foreach (var pair in urlParams)
                    url.Replace("{" + pair.Key + "}", pair.Value);
            }
            baseUrl = url.ToString();
        }

        /// <summary>
        /// Sets the parameter, replacing an earlier value of the same name. Returns this URL.
        /// </summary>
        public Url SetParameter(string name, object value)
        {
            string text = ValueToString(value);
            int index = parameters.FindIndex(p => p.Key == name);
            if (index >= 0)
                parameters[index] = new KeyValuePair<string, string>(name, text);
            else
                parameters.Add(new KeyValuePair<string, string>(name, text));
            return this;
        }

        /// <summary>
        /// Null when the parameter is not set.
        /// </summary>
        public string GetParameterAsString(string name)
        {
            int index = parameters.FindIndex(p => p.Key == name);
            return index >= 0 ? parameters[index].Value : null;
        }

        /// <summary>
        /// Null when the parameter is not set or is not a bool.
        /// </summary>
        public bool? GetParameterAsBool(string name)
        {
            bool value;
            if (Boolean.TryParse(GetParameterAsString(name), out value))
                return value;
            return null;
        }

        public override string ToString()
        {
            if (parameters.Count == 0)
                return baseUrl;
            string query = String.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            return baseUrl + (baseUrl.Contains("?") ? "&" : "?") + query;
        }

        private static string ValueToString(object value)
        {
            if (value == null)
                return String.Empty;
            if (value is bool)
                return (bool)value ? "true" : "false";
            var formattable = value as IFormattable;
            if (formattable != null)
                return formattable.ToString(null, CultureInfo.InvariantCulture);
            return value.ToString();
        }
    }
}
