/*
 * Lists the game's sound files as string constants, one per sound, each value a .wav file name.
 */
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;

using Renrebex.TalkingFriends;

using Renrebex.Core.Gamelogic;

namespace Renrebex.GameClient
{
    /// <summary>
    /// These are const, so C# copies their values into any code that reads them at compile time.
    /// Changing a name here means rebuilding the code that reads it.
    /// </summary>
    public class Sounds
    {
        public const string BALLS_KICK = "balls_kick.wav";
        public const string CAMERA_FLASH = "camera_flash.wav";
        public const string CASHREGISTER = "cashregister.wav";
        public const string FREEZING = "freezing.wav";
        public const string GIFT_OPENING = "gift_opening.wav";
        public const string GIFTKICK3 = "giftKick3.wav";
        public const string GIFTOPEN = "giftOpen.wav";
        public const string HOHOHO5 = "hohoho5.wav";
        public const string INTRO3 = "intro3.wav";
        public const string JACK = "jack.wav";
        public const string LAUGH_LOOP = "laugh_loop.wav";
        public const string LAUGH1 = "laugh1.wav";
        public const string MILKANDCOOKIES = "milkAndCookies.wav";
        public const string MILKANDCOOKIESTOM2 = "milkAndCookiesTom2.wav";
        public const string PANTS_OFF = "pants_off.wav";
        public const string PHOTOSHOOTING = "photoshooting.wav";
        public const string SLAP_02 = "slap_02.wav";
        public const string SLAP_03 = "slap_03.wav";
        public const string SLAP3 = "slap3.wav";
        public const string SLAP4 = "slap4.wav";
        public const string SLAP5 = "slap5.wav";
        public const string SNOWBALLHIT5 = "snowballhit5.wav";
        public const string SNOWBALLHITLOOP5 = "snowballhitloop5.wav";
        public const string SNOWING3 = "snowing3.wav";
        public const string STANDUP = "standUp.wav";

    }
}
