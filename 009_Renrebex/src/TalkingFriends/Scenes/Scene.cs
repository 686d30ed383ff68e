/*
 * Base scene that only tracks whether it has been entered; overrides of OnEnter and OnExit must
 * call the base, or Entered stays wrong.
 */
namespace Renrebex.TalkingFriends.Scenes
{
    public class Scene
    {
        protected bool entered = false;

        public bool Entered
        {
            get { return entered; }
        }

        public bool PreventEnter { get; set; }

        public virtual void OnEnter()
        {
            entered = true;
        }

        public virtual void OnExit()
        {
            entered = false;
        }
    }
}
