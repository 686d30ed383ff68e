/*
 * SQLite row for one queued event: an auto-incremented sequence number, which is null until
 * inserted, and the event's JSON text.
 */
using SQLite;

namespace Renrebex.FunNetwork.Analytics.BigQuery.Database
{

	[Table ("event")]
	public sealed class BigQueryEvent
	{

		[Column ("seqnum"), AutoIncrement, PrimaryKey]
		public int? SequenceNumber{ get; set; }

		[Column ("data")]
		public string Data{ get; set; }

		public override string ToString ()
		{
			return string.Format ("[BigQueryEvent: SequenceNumber={0}, Data={1}]", SequenceNumber, Data);
		}

	}

}
