/*
 * Callback signature that receives a TimerTask.
 */
namespace Renrebex.TalkingFriends.Tasks
{
    public delegate void TimerTaskDelegate(TimerTask timer);
}
