// Stand-in for DialogPlugin, the native wait dialog shown over a loading web page: Show puts a NativeDialog without
// buttons on the screen, Hide takes it away.
public class DialogPlugin
{
	public static readonly DialogPlugin instance = new DialogPlugin();

	private NativeDialog m_dialog;

	public void Show(string title, string message, bool indeterminate)
	{
		m_dialog = NativeDialog.Open(title, message, new string[0], null);
	}

	public void Hide()
	{
		NativeDialog.Close(m_dialog);
		m_dialog = null;
	}
}
