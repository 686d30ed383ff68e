/*
 * Event data for a failed purchase, with product id and message.
 */
using System;

namespace Renrebex.FunNetwork.Store
{
	public class StoreBuyFailedEventArgs : EventArgs
	{		
		public string ProductId { get; internal set; }
		public string Message { get; internal set; }
	}
}
