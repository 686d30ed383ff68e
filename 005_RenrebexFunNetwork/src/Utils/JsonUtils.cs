/*
 * Reads a key as a JArray: arrays come back as they are, other values are wrapped in a one-element
 * array, and missing keys give null.
 */
using Newtonsoft.Json.Linq;

namespace Renrebex.FunNetwork.Utils
{

	public static class JsonUtils
	{

		public static JArray GetArray (this JToken json, string key)
		{
			JToken jt = json [key];
			if (jt == null) {
				return null;
			}

			if (jt is JArray) {
				return jt as JArray;
			}

			JArray array = new JArray ();
			array.Add (jt);

			return array;
		}

	}
}
