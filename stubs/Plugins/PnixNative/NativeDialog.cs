// Stand-in for the phone's native dialog window (the Android alert / wait dialog that the PnixNative, DialogPlugin and
// Kakao plugins put over the game). The open dialog is kept in Current for the player program to print (title,
// message, buttons) and to answer with the player's choice: Answer(button) closes it and hands the choice to the
// code that opened it.
using System;

public class NativeDialog
{
	public static NativeDialog Current { get; private set; }

	public string title;
	public string message;
	public string[] buttons;

	private Action<int> m_onAnswer;

	public static NativeDialog Open(string title, string message, string[] buttons, Action<int> onAnswer)
	{
		Current = new NativeDialog();
		Current.title = title;
		Current.message = message;
		Current.buttons = buttons;
		Current.m_onAnswer = onAnswer;
		return Current;
	}

	public static void Close(NativeDialog dialog)
	{
		if (Current == dialog)
			Current = null;
	}

	public static void Answer(int button)
	{
		NativeDialog dialog = Current;
		Current = null;

		if (dialog.m_onAnswer != null)
			dialog.m_onAnswer(button);
	}
}
