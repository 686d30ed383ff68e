/*
 * Groups four string constants naming ad positions; being const, they can serve as switch labels
 * and attribute arguments.
 */
namespace Renrebex.GameClient.GameLogic
{
    public class SantaAdPositions
    {
        public const string AD_POS_IDLE_ANIMS = "o7_ad_pos_idle_anims";
        public const string AD_POS_KNOCKDOWN = "o7_ad_pos_knockdown";
        public const string AD_POS_NEWSPAPER = "o7_ad_pos_newspaper";
        public const string AD_POS_TUBES_MIXED = "o7_ad_pos_tubes_mixed";
    }
}
