/*
 * Checks three game rules directly, without creating the game: how ReplaceViolentAction maps
 * actions, when PunchCounter reports Santa as angry, and the order in which PresentState hands out
 * gifts.
 */
using System.Linq;
using System.Threading;
using Renrebex.GameClient.GameLogic;
using Xunit;

namespace Renrebex.Tests.GameClient
{
    public class SantaRulesTests
    {
        [Fact]
        public void WithoutViolenceHitsBecomeTicklesAndTheAssPhotoAPlainPhoto()
        {
            // Every hit, whether poke, either slap or balls, maps to the same tickle action.
            Assert.Equal(SantaActions.POKE_LAUGH, SantaActions.ReplaceViolentAction(SantaActions.POKE_HEAD));
            Assert.Equal(SantaActions.POKE_LAUGH, SantaActions.ReplaceViolentAction(SantaActions.SLAP_HEAD_LEFT));
            Assert.Equal(SantaActions.POKE_LAUGH, SantaActions.ReplaceViolentAction(SantaActions.SLAP_HEAD_RIGHT));
            Assert.Equal(SantaActions.POKE_LAUGH, SantaActions.ReplaceViolentAction(SantaActions.BALLS));
            Assert.Equal(SantaActions.PHOTOSHOOTING, SantaActions.ReplaceViolentAction(SantaActions.PHOTOSHOOTING_ASS));
            // Actions that are not violent come back unchanged.
            Assert.Equal(SantaActions.PRESENT, SantaActions.ReplaceViolentAction(SantaActions.PRESENT));
            Assert.Equal(SantaActions.IDLE, SantaActions.ReplaceViolentAction(SantaActions.IDLE));
        }

        [Fact]
        public void ThreeQuickPunchesMakeSantaAngryUntilFifteenSecondsPass()
        {
            var punches = new PunchCounter();
            punches.Increase();
            punches.Increase();
            Assert.False(punches.IsSantaAngry);

            // The third punch in quick succession is the one that crosses the threshold.
            punches.Increase();
            Assert.True(punches.IsSantaAngry);

            // Sleeps just over fifteen seconds of real time, so this test alone takes that long.
            Thread.Sleep(15100);
            Assert.False(punches.IsSantaAngry);

            // A punch after the pause counts from one again.
            punches.Increase();
            Assert.False(punches.IsSantaAngry);
        }

        [Fact]
        public void MilkRestartsTheCountAndTicklingCalmsAtOnce()
        {
            var punches = new PunchCounter();
            punches.Increase();
            punches.Increase();
            // Three punches would make him angry here, which the reset below undoes.
            punches.Increase();

            // Milk and cookies (ResetCounter): two more punches are not enough again.
            punches.ResetCounter();
            punches.Increase();
            punches.Increase();
            Assert.False(punches.IsSantaAngry);
            punches.Increase();
            Assert.True(punches.IsSantaAngry);

            // Tickling (Reset) calms him at once.
            punches.Reset();
            Assert.False(punches.IsSantaAngry);
        }

        [Fact]
        public void EveryGiftComesOnceBeforeTheSameOrderRepeats()
        {
            // Santa has 29 gifts.
            var round = Enumerable.Range(0, 29).Select(i => PresentState.GetNextRandomGift()).ToList();
            // The two rounds are consecutive windows of 29 draws, so they are equal only if the
            // sequence repeats every 29 gifts.
            var nextRound = Enumerable.Range(0, 29).Select(i => PresentState.GetNextRandomGift()).ToList();

            // 29 distinct values mean no gift comes twice within a round.
            Assert.Equal(29, round.Distinct().Count());
            Assert.Equal(round, nextRound);
        }
    }
}
