/*
 * Pairs each achievement value with a name string in a struct that acts like an enum with text;
 * ToString returns the name.
 */
using System;

namespace Renrebex.GameClient
{
	public struct Tom2Achievements
	{
        public enum Values
        {
			CakeNoMore,
			RosesAreRed,
			LightsOut,
		}

        public readonly String Name;
        public readonly Values Value;

		/// <summary>
		/// The constructor is private, so only the three static instances carry data.
		/// default(Tom2Achievements) has a null Name and the Value CakeNoMore.
		/// </summary>
		private Tom2Achievements(Values value, String name)
		{
			Value = value;
			Name = name;
		}

		public override String ToString()
		{
			return Name;
		}
		
		public static readonly Tom2Achievements CakeNoMore = new Tom2Achievements(Values.CakeNoMore, "R.string.achievement_cake_no_more");

		public static readonly Tom2Achievements RosesAreRed = new Tom2Achievements(Values.RosesAreRed, "R.string.achievement_roses_are_red");

		public static readonly Tom2Achievements LightsOut = new Tom2Achievements(Values.LightsOut, "R.string.achievement_lights_out");
	}
}
