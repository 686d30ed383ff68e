/*
 * Hands out gift names in a shuffled order. A permutation of the 29 names is built once when the
 * type initializes, and GetNextRandomGift walks it with a wrapping static index. Each run of 29
 * calls yields every name once, and then the same order repeats.
 */
using System;

namespace Renrebex.GameClient.GameLogic
{
    public class PresentState
    {

        private static readonly string[] GIFT_NAMES = {
                                        "alien", "bear", "boat", "bunny", "cake", 
                                        "crown", "diamond", "dog", "doll", "dollar", 
                                        "dollhouse", "flower", "gold", "goldfish", "guitar", 
                                        "hedgehog", "helicopter", "horse", "rudolph", "monster", 
                                        "phone", "ring", "rocket", "saxophone", "skate", 
                                        "skates", "tractor", "truck", "wheel" 
        };

        /// <summary>
        /// This field must stay after GIFT_NAMES, because static initializers run in text order and
        /// GIFT_NAMES.Length needs the array to exist.
        /// </summary>
        private static readonly int[] giftPermutation = GetRandomPermutation(GIFT_NAMES.Length);

        private static int randomGiftIndex = 0;

        public static string GetNextRandomGift()
        {
            string res = GIFT_NAMES[giftPermutation[randomGiftIndex]];
            // For example, index 28 moves to (28 + 1) % 29 = 0 and starts the cycle again.
            randomGiftIndex = (randomGiftIndex + 1) % GIFT_NAMES.Length;
            return res;
        }

        public static int[] GetRandomPermutation(int n)
        {
            Random rand = new Random();
            rand.Next(n);
            int[] permutation = new int[n];
            for (int i = 0; i < n; i++)
            {
                permutation[i] = i;
            }
            // Fisher–Yates shuffle. For n = 3, i = 2 swaps slot 2 with a random slot from 0 to 2,
            // then i = 1 swaps slot 1 with slot 0 or 1. An n of 0 or 1 returns the identity.
            for (int i = n - 1; i > 0; i--)
            {
                int pos = rand.Next(i + 1);
                int tmp = permutation[pos];
                permutation[pos] = permutation[i];
                permutation[i] = tmp;
            }

            return permutation;
        }

    }
}
