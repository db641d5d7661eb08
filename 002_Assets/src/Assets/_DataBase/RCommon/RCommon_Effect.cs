/*
 * Visual effect kinds: none at 0, then blink, fade in and fade out.
 */
namespace RCommon
{
	public enum eEffect
	{
		None = 0,
		Blink = 1,
		FadeIn = 2,
		FadeOut = 3,
	}
}
