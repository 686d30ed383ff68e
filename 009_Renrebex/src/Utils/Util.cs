using System;
using PlatformPCL.Display;
using Renrebex.Core;
using Renrebex.Core.Gamelogic;
using Renrebex.TalkingFriends;
using Windows.UI.Xaml;
using Renrebex.Core.TouchZones;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI;
using Renrebex.Core.Animations;

namespace Renrebex.Utils
{
    public class Util
    {
        
        /// <summary>
        /// True only while an animation has started and not yet ended; null counts as not running.
        /// </summary>
        public static bool IsAnimationRunning(AnimationBase animation)
        {
            if (animation == null) return false;
            if (animation.Ended) return false;
            return animation.Started ;
        }

        private static Random rand = new Random();

		/// <summary>
		/// Returns a value in 0 to max-1; a negative max makes Random.Next throw.
		/// </summary>
		public static int RandomIndex(int max) {
			return rand.Next(max);
		}

        /// <summary>
        /// array weights specify the probability of each 
        /// index to be returned
        /// </summary>
        /// <param name="weights">Weights.</param>
		public static int GetWeightedRandomIndex(int[] weights)
		{
			// Example: weights {1,3} give total 4; a pick of 0 returns 0, and picks 1 to 3 return
			// 1.
			int i ;

			// compute the total weight of all items together
			int totalweight = 0 ;
			foreach (var w in weights) {
				totalweight += w ;
			}

			// pick a random point within the total weight
			int index = rand.Next(totalweight);
			totalweight = 0;
			for (i = 0; i < weights.Length; i++) {
				totalweight += weights[i];
				if (totalweight > index) {
					return i;
				}
			}

			return -1;
		}

        /** Fisher-Yates random permutation algorithm */
        public static int[] RandomPermutation(int n)
        {
            // A fresh Random per call; calls made close together can produce the same permutation.
            Random random = new Random();
            int[] a = new int[n];
            for (int i = 0; i < n; i++)
                a[i] = i;
            
            for (int i = n - 1, j, tmp; i > 0; i--) {
                j = random.Next(i + 1);
                tmp = a[j];
                a[j] = a[i];
                a[i] = tmp;
            }
            
            return a;
        }

    }
}
