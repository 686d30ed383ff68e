/*
 * Base for per-frame effects that subclasses run live or for recording. New effects start marked
 * Finished, and the other hooks do nothing by default.
 */
namespace Renrebex.Core.Animations
{
	public abstract class Effect
	{
		public abstract void ExecuteLive();
		public abstract void ExecuteRecording();

		protected Effect()
		{
            this.Finished = true;
		}

		public bool Finished { get; set; }
		
		public virtual void Reset() {}
		public virtual void NextEffectFrame() {}
		public virtual void Draw(Windows.UI.Xaml.Controls.Canvas c) {}
	}
}
