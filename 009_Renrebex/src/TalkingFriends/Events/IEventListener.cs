/*
 * Receives events as an int id with data of any type.
 */
using System.Diagnostics.CodeAnalysis;

namespace Renrebex.TalkingFriends.Events
{
    /// <summary>
    /// The attribute turns off the StyleCop rule that allows only one type per file.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules",
        "SA1402:FileMayOnlyContainASingleClass", Justification = "Interface")]
    public interface IEventListener
    {
        void OnEvent(int eventId, object eventData);
    }
}
