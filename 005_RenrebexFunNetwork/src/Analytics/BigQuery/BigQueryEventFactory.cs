/*
 * Builds analytics events as compact JSON strings wrapped in a BigQueryEvent record. The short
 * overload samples network quality, the current clock and the local UTC offset, then hands
 * everything to the full overload. The full overload asks CreateEventData for a JObject and
 * serialises it without indentation into Data, so each stored event is one line of JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrebex.FunNetwork.Analytics.BigQuery.Database;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Utils;
using System;

namespace Renrebex.FunNetwork.Analytics.BigQuery
{
	public class BigQueryEventFactory
	{

		public virtual BigQueryEvent CreateEvent (bool rooted, bool pushedGrid, int sessionId, int? elapsedTime, string groupId, string eventId, string param1, string param2, long? param3, long? param4, string param5,
		                                          string customData)
		{
			// Network code written to the "wifi" key: 2 when the fast-connection flag is set, 1
			// when only a network is available, 0 otherwise.
			int network = 0;
			if (DeviceManager.Current.FastInternetConnection) {
				network = 2;
			} else if (DeviceManager.Current.IsNetworkAvaliable) {
				network = 1;
			}

			long timestamp = TimeUtils.CurrentTimeMillis;
			// BaseUtcOffset ignores daylight saving, so a zone at UTC+1 gives 3600000 all year.
			int timeZoneOffset = (int)TimeZoneInfo.Local.BaseUtcOffset.TotalMilliseconds;

			return CreateEvent (network, rooted, pushedGrid, timestamp, timeZoneOffset, sessionId, elapsedTime, groupId, eventId, param1, param2, param3, param4, param5, customData);
		}

		public virtual BigQueryEvent CreateEvent (int network, bool rooted, bool pushedGrid, long timestamp, int timeZoneOffset, int sessionId, int? elapsedTime, string groupId, string eventId, string param1,
		                                          string param2, long? param3, long? param4, string param5, string customData)
		{
			JObject json = CreateEventData (network, rooted, pushedGrid, timestamp, timeZoneOffset, sessionId, elapsedTime, groupId, eventId, param1, param2, param3, param4, param5, customData);

			BigQueryEvent bqe = new BigQueryEvent {
				Data = json.ToString(Formatting.None)
			};

			return bqe;
		}

		protected virtual JObject CreateEventData (int network, bool rooted, bool pushedGrid, long timestamp, int timeZoneOffset, int sessionId, int? elapsedTime, string groupId, string eventId, string param1,
		                                           string param2, long? param3, long? param4, string param5, string customData)
		{
			// Group and event ids are checked before any field is written. The optional fields
			// below are added only when present, so null or whitespace strings and null numbers
			// leave their key out of the JSON.
			Assert.HasText (groupId, "groupdId");
			Assert.HasText (eventId, "eventId");

			JObject json = new JObject ();

			json["wifi"] = network;
			json["jb"] = rooted;
			json["rp"] = pushedGrid;
			json["rts"] = timestamp;
			json ["rtzo"] = timeZoneOffset;
			json ["sid"] = sessionId;
			if (elapsedTime != null) {
				json["res"] = elapsedTime;
			}
			json ["gid"] = groupId;
			json ["eid"] = eventId;
			if (!string.IsNullOrWhiteSpace (param1)) {
				json ["p1"] = param1;
			}
			if (!string.IsNullOrWhiteSpace (param2)) {
				json ["p2"] = param2;
			}
			if (param3 != null) {
				json ["p3"] = param3;
			}
			if (param4 != null) {
				json ["p4"] = param4;
			}
			if (!string.IsNullOrWhiteSpace (param5)) {
				json ["p5"] = param5;
			}
			if (!string.IsNullOrWhiteSpace (customData)) {
				json["data"] = customData;
			}

			return json;
		}

	}

}
