/*
 * Describes an animation as a run of frames in a named video source, starting at StartFrame, with
 * optional sounds keyed by frame. A frame index maps onto the source frame; for example,
 * StartFrame 100 and frame 3 give 103.
 */
using System.Collections.Generic;
using Windows.UI.Xaml.Media;
using Renrebex.Core.Sound;
using Renrebex.Utils;


namespace Renrebex.Core.Animations
{
	public class VideoAnimationDescription : IAnimationDescription
	{
		public string Name { get; private set; }
		public int StartFrame { get; private set; }
		public int FrameCount { get; private set; }
		public Dictionary<int, string> Sounds { get; private set; }

		public VideoAnimationDescription(string name, int startFrame, int count, Dictionary<int, string> sounds)
		{
			Name = name;
			StartFrame = startFrame;
			FrameCount = count;
			Sounds = sounds;
		}

		public BitmapProxy CreateProxyForFrame(int frame)
		{
			// A frame at or past FrameCount yields null instead of a proxy.
			if (frame >= FrameCount)
			{
				return null;
			}
			
			return new BitmapProxy(Name, StartFrame + frame);			
		}
	}
}
