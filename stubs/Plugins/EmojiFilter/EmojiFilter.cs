// Stand-in for the emoji filter applied to Kakao nicknames: drops emoji (characters outside the basic plane, the
// symbol and dingbat blocks, variation selectors and joiners) so that the name can be shown with the game's font.
using System.Text;

public static class EmojiFilter
{
	public static string FilterEmoji(string text)
	{
		if (text == null)
			return null;

		StringBuilder filtered = new StringBuilder(text.Length);
		foreach (char c in text)
		{
			if (char.IsSurrogate(c) || (c >= '\u2600' && c <= '\u27BF') || c == '\uFE0F' || c == '\u200D')
				continue;
			filtered.Append(c);
		}
		return filtered.ToString();
	}
}
