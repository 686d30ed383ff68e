/*
 * Holds one localized string value with its language and a match flag.
 */
namespace Renrebex.TalkingFriends.Localization
{
	/// <summary>
	/// String candidate.
	/// </summary>
	public class StringCandidate
	{
		public bool IsValidMatch { get; set; }

		public string Value { get; set; }

		public string Language { get; set; }
	}
}
