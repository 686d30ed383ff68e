/*
 * Holds two event name strings, GameButton and Knockout.
 */
namespace Renrebex.GameClient.GameLogic
{
	public class SantaEvents
	{
		public const string GameButton = "GameButton";
        
		public const string Knockout = "Knockout";
	}
}
