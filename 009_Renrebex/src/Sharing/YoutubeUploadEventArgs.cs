/*
 * Event data that passes a video upload's result to event handlers.
 */
using System;

namespace Renrebex.Sharing
{
	public class YoutubeUploadEventArgs : EventArgs
	{
		public VideoUploadResult Result { get; set; }
	}
}
