/*
 * Carries the local path and download address of an add-on image, both set once by the constructor
 * and read-only afterwards.
 */
using System;

namespace Renrebex.TalkingFriends.Addons
{
	public class AddonImageDownloaderEventArgs : EventArgs
	{
		public AddonImageDownloaderEventArgs (string localPath, string downloadPath)
		{
			LocalPath = localPath;
			DownloadUri = downloadPath;
		}

		public string LocalPath 
		{ 
			get;
			private set;
		}

		public string DownloadUri 
		{ 
			get;
			private set;
		}
	}
}
