/*
 * Action codes for the character's touch, gift and photo interactions, building on the core action
 * set, plus the mapping used when violent actions are not allowed.
 */
namespace Renrebex.GameClient.GameLogic
{
    public class SantaActions : Core.Gamelogic.Actions
    {
        public const int POKE_HEAD = 10;
        public const int SLAP_HEAD_LEFT = 11;
        public const int SLAP_HEAD_RIGHT = 12;
        public const int POKE_LAUGH = 13;
        public const int TOUCH_GIFT = 14;
        public const int BALLS = 15;
        public const int MILK = 16;
        public const int SNOWBALL = 17;
        public const int PHOTOSHOOTING = 18;
        public const int PHOTOSHOOTING_ASS = 19;
        public const int PRESENT = 20;
        public const int SNOWING = 21;

        /// <summary>
        /// Head pokes, head slaps and BALLS become POKE_LAUGH (13), and PHOTOSHOOTING_ASS becomes
        /// PHOTOSHOOTING (18). Every other code, the two targets included, comes back unchanged, so
        /// mapping twice gives the same result as mapping once.
        /// </summary>
        public static int ReplaceViolentAction(int action)
        {
            switch (action)
            {
                case POKE_HEAD:
                case SLAP_HEAD_LEFT:
                case SLAP_HEAD_RIGHT:
                case BALLS:
                    return POKE_LAUGH;
                case PHOTOSHOOTING_ASS:
                    return PHOTOSHOOTING;
                default:
                    return action;
            }
        }
    }
}
