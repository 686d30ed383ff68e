/*
 * Event data carrying a successful purchase's receipt, settable only in-assembly.
 */
using System;

namespace Renrebex.FunNetwork.Store
{
	public class StoreBuySuccessEventArgs : EventArgs
	{
		public ReceiptData ReceiptData { get; internal set; }
	}
}
