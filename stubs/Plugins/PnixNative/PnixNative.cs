// Stand-in for the company's Android plugin PnixNative (app version, clipboard, native alert box).
// alertMessageBox puts a NativeDialog on the screen; the player's choice goes back the way the plugin answers:
// the named method of the named GameObject receives the chosen button's name.
using UnityEngine;

public class PnixNative
{
	// the installed app's version (the bundle version of the build)
	public static string bundleVersion = "1.0.0";

	public static string clipboard;

	public static string getBundleVersion()
	{
		return bundleVersion;
	}

	public static void copyClipboard(string text)
	{
		clipboard = text;
	}

	public static void alertMessageBox(string objectName, string methodName, string message, string[] buttons)
	{
		NativeDialog.Open(string.Empty, message, buttons, delegate(int button)
		{
			GameObject receiver = GameObject.Find(objectName);
			if (receiver != null)
				receiver.SendMessage(methodName, buttons[button]);
		});
	}
}
