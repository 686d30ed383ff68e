using System.Linq;
using Renrebex.GameClient;
using Renrebex.GameClient.GameLogic;
using Xunit;

namespace Renrebex.Tests.GameClient
{
    [Collection("StorageManager")]
    public class IdleTests
    {
        [Fact]
        public void IdleBlinksFiveTimesThenDrawsFromTheWeightedRest()
        {
            var engine = new RecordingEngine("blink", "freezing", "hohoho");
            Main main = SantaGame.Create(engine);
            main.StateManager.CurrentState = main.MainState;

            // Weights 2:2:1 with blink (index 0) repeated five times between the others: every
            // sixth idle draws from yawn, yawn and index 2 (no animation), each once a round. A
            // yawn is freezing or ho-ho-ho (its sound is not here, so it stops after its frames).
            for (int i = 0; i < 18; i++)
                main.StateManager.FireAction(SantaActions.IDLE);

            Assert.All(engine.Built.Take(5), name => Assert.Equal("blink", name));
            Assert.Equal(15, engine.Built.Count(name => name == "blink"));
            Assert.Equal(2, engine.Built.Count(name => name == "freezing" || name == "hohoho"));
            Assert.Equal(17, engine.Built.Count);
        }
    }
}
