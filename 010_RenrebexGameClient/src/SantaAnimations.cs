/*
 * String keys for the character's animation clips, one constant per clip. MainState and Main build
 * their idle animations from TALK, and the PHOTO constants all share the still_photo_ prefix,
 * differing only in their suffix.
 */
namespace Renrebex.GameClient
{
    public class SantaAnimations
    {
        public const string ASS = "ass";
        public const string BALLS_KICK = "balls_kick";
        public const string BLINK = "blink";
        public const string FREEZING= "freezing";
        public const string GIFT = "gift";
        public const string GIFT_KICK = "gift_kick";
        public const string HOHOHO = "hohoho";
        public const string INTRO = "intro";
        public const string LISTEN = "listen";
        public const string MILK_LONG = "milk_long";
        public const string MILK_SHORT = "milk_short";
        public const string PHOTOSHOOTING = "photoshooting";
        public const string PHOTO_ALL = "still_photo_all";
        public const string PHOTO_ASS= "still_photo_ass";
        public const string PHOTO_REX = "still_photo_rex";
        public const string PHOTO_TOM = "still_photo_tom";
        public const string PHOTO_BEN_LILA = "still_photo_ben_lila";
        public const string PHOTO_FIGHT1 = "still_photo_fight1";
        public const string PHOTO_FIGHT2 = "still_photo_fight2";
        public const string POKE_HEAD = "poke_head";
        public const string POKE_LAUGH = "poke_laugh";
        public const string SNOWBALL_HIT = "snowball_hit";
        public const string SNOWBALL_LOOP = "snowball_loop";
        public const string SNOWING = "snowing";
        public const string STAND_UP = "stand_up";
        public const string SWIPE_LEFT = "swipe_left";
        public const string SWIPE_RIGHT = "swipe_right";
        public const string TALK = "talk";
    }
}
