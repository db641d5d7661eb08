// Stand-in for the easing-equations helper (Robert Penner's equations) that UIObjectFailScore uses to fill its gauge:
// ChangeFloat(t, b, c, d, ease) is the value at time t of a change from b by c over duration d.
using System;

public enum Ease
{
	EaseOutExpo,
}

public static class Equations
{
	public static float ChangeFloat(float t, float b, float c, float d, Ease ease)
	{
		// EaseOutExpo, the only ease the game uses
		return t >= d ? b + c : c * (1f - (float)Math.Pow(2, -10f * t / d)) + b;
	}
}
