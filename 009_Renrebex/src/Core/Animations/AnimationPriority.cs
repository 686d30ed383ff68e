/*
 * Named integer levels for an animation's Priority, from NONE at int.MinValue, through steps of
 * ten from 0 to 90, to int.MaxValue at the top.
 */
namespace Renrebex.Core.Animations
{
	public class AnimationPriority
	{
		public const int NONE = int.MinValue;
		public const int ZERO = 0;
		public const int IDLE = 10;
		public const int LOWER = 20;
		public const int LOW = 30;
        public const int NORMAL_LOW = 40;
		public const int NORMAL = 50;
        public const int NORMAL_HIGH = 60;
        public const int HIGH = 70;
        public const int HIGHER = 80;
        public const int HIGHEST = 90;
        public const int CHUCK_NORRIS = int.MaxValue;
	}
}
