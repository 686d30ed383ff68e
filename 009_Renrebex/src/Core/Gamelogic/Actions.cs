/*
 * Action identifiers passed to StateManager.FireAction and State.OnAction. All of them are
 * negative, and START is the default action for StateManager.Start.
 */
namespace Renrebex.Core.Gamelogic {
    public class Actions {
        public const int START = -1;
        public const int RESUME = -2;
        public const int IDLE = -3;
        public const int NONE = -4;
        public const int DEBUG = -5;
        public const int START_CLIP = -6;
        public const int STOP = -7;
        public const int PAUSE = -8;

        /// <summary>
        /// Commands for screens and recording follow, numbered from -10 downward.
        /// </summary>
        public const int OPEN_INFO = -10;
        public const int OPEN_GRID = -11;
        public const int OPEN_PURCHASE_SCREEN = -12;
        public const int OPEN_VIDEO_SHARING_BUTTON = -13;
        public const int TOGGLE_RECORDING = -14;
    }
}
