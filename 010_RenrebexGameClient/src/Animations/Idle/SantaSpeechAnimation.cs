/*
 * Speech animation that sets the inherited talk and listen fields to the "talk" and "listen" frame
 * sets.
 */
using Renrebex.TalkingFriends.Animations;

namespace Renrebex.GameClient.Animations.Idle
{
    public class SantaSpeechAnimation : DefaultSpeechAnimation
    {
        public SantaSpeechAnimation()
        {
            talk = "talk";
            listen = "listen";            
        }
    }
}
