/*
 * Draws weighted random indexes into a weight array, either statelessly through the static method
 * or through an instance that switches between two pools. An instance builds its pools on its
 * first instance draw: the main pool gets each non-repeating index once per unit of weight, and
 * the repeating pool gets the RepeatingIndexes the same way. Set RepeatingIndexes and RepeatNTimes
 * before that first draw, because later changes to them or to Weights are not picked up.
 */
using System;

namespace Renrebex.Core.Utils
{
    /// <summary>
    /// Helper class to randomly get elements of array of ints.
    /// </summary>
    public class Randomizer
    {
        /// <summary>
        /// Static, so all instances and both static methods draw from this one generator.
        /// </summary>
        private static Random random = new Random();

        private int[] mainWeights = null;
        private int[] repeatingIndexes = null;
        private int[] repeatingWeights = null;
        private int repeatNTimes = 0;
        private int repeatNTimesCurrent = 0;

        private PermutationSet<int> mainPermutationSet = null;
        private PermutationSet<int> repeatingPermutationSet = null;

        public Randomizer(int[] mainWeights)
        {
            this.mainWeights = mainWeights;
        }

        public int[] Weights
        {
            get { return mainWeights; }
            set { mainWeights = value; }
        }

        public int[] RepeatingIndexes
        {
            get { return repeatingIndexes; }
            set { repeatingIndexes = value; }
        }

        public int RepeatNTimes
        {
            get { return repeatNTimes; }
            set { repeatNTimes = value; }
        }

        /// <summary>
        /// Picks an index with probability proportional to its weight by drawing r in [0, sum) and
        /// walking the running sum until it exceeds r. Example: weights {1, 0, 3} give sum 4; r = 0
        /// returns 0, r = 1 to 3 returns 2, and index 1 is never chosen.
        /// </summary>
        public static int getWeightedRandomIndex(int[] weights)
        {
            int weightsSum = 0;
            for (int i = 0, n = weights.Length; i < n; i++)
            {
                weightsSum += weights[i];
            }

            int randomResult = random.Next(weightsSum);
            weightsSum = 0;
            for (int i = 0; i < weights.Length; i++)
            {
                weightsSum += weights[i];
                if (weightsSum > randomResult)
                {
                    return i;
                }
            }

            // Reached only when no running sum exceeds r, as with all-zero weights, where Next(0)
            // gives 0.
            return -1;
        }

        public int getWeightedRandomIndex()
        {
            // The pools are built once, and this null check keeps every later draw on those same
            // pools.
            if (mainPermutationSet == null)
            {
                mainPermutationSet = new PermutationSet<int>();
                for (int i = 0; i < mainWeights.Length; i++)
                {
                    //not adding repeating indexes all in mainPermutationSet
                    if (repeatingIndexes != null)
                    {
                        bool isRepeating = false;
                        for (int j = 0; j < repeatingIndexes.Length; j++)
                        {
                            if (repeatingIndexes[j] == i)
                            {
                                isRepeating = true;
                                break;
                            }
                        }
                        if (isRepeating)
                        {
                            continue;
                        }
                    }
                    for (int j = 0; j < mainWeights[i]; j++)
                    {
                        mainPermutationSet.Add(i);
                    }
                }

                if (repeatingIndexes != null)
                {
                    repeatingPermutationSet = new PermutationSet<int>();
                    repeatingWeights = new int[repeatingIndexes.Length];
                    for (int i = 0; i < repeatingIndexes.Length; i++)
                    {
                        repeatingWeights[i] = mainWeights[repeatingIndexes[i]];
                        for (int j = 0; j < repeatingWeights[i]; j++)
                        {
                            repeatingPermutationSet.Add(repeatingIndexes[i]);
                        }
                    }
                }
                
                repeatNTimesCurrent = repeatNTimes;
            }

            // With RepeatNTimes = 2 the draws go repeating, repeating, main, and then start over.
            // With 0, every draw comes from the main pool.
            if (repeatNTimesCurrent > 0)
            {
                repeatNTimesCurrent--;
                return repeatingPermutationSet.Get();
            }
            else
            {
                repeatNTimesCurrent = repeatNTimes;
                return mainPermutationSet.Get();
            }
        }

        public static int RandomIndex(int range)
        {
            return random.Next(range);
        }
    }
}
