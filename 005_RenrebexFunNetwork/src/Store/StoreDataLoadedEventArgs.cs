/*
 * Event data carrying the loaded store item list, settable only in-assembly.
 */
using System;
using System.Collections.Generic;

namespace Renrebex.FunNetwork.Store
{
	public class StoreDataLoadedEventArgs : EventArgs
	{
		public List<StoreItem> StoreItems { get; internal set; }
	}
}
