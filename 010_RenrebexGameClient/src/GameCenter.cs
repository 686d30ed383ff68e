/*
 * UnlockAchievement takes a Tom2Achievements value and returns without doing anything, because its
 * body is empty.
 */
using Renrebex.GameClient.GameLogic;

namespace Renrebex.GameClient
{
    public class GameCenter
    {
        public void UnlockAchievement(Tom2Achievements achievement)
        {
            
        }
    }
}
