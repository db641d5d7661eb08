using UnityEngine;
using Xunit;

// UIPopupPanelManager's stack of popups: the top one has the focus and gives it back when it goes out;
// and the project's text encryption turns back what it made.
public class PanelTests : System.IDisposable
{
	public void Dispose()
	{
		Engine.Reset();
	}

	public class TestPanel : UIPopupPanel
	{
		public int focusCount;
		public int lostFocusCount;

		protected override void OnFocus()
		{
			focusCount++;
		}

		protected override void OnLostFocus()
		{
			lostFocusCount++;
		}
	}

	static TestPanel NewPanel(string name)
	{
		TestPanel panel = Engine.Create<TestPanel>(name);
		panel.gameObject.SetActive(false);
		return panel;
	}

	[Fact]
	public void TwoPopupsOverAMainPanelTakeTheFocusAndGiveItBack()
	{
		UIPopupPanelManager.CloseAll();
		TestPanel main = NewPanel("PanelTestMain");
		TestPanel first = NewPanel("PanelTestFirst");
		TestPanel second = NewPanel("PanelTestSecond");

		UIPopupPanelManager.Play(main);
		UIPopupPanelManager.PlayPopup(first);
		UIPopupPanelManager.PlayPopup(second, true);

		Assert.True(second.IsIn && second.IsFocus && second.gameObject.activeSelf);
		Assert.False(first.IsFocus);
		Assert.False(main.IsFocus);
		Assert.True(first.IsHide && main.IsHide);

		second.Out();

		Assert.False(second.IsIn || second.gameObject.activeSelf);
		Assert.True(first.IsFocus);
		Assert.Equal(1, first.focusCount);
		Assert.False(main.IsFocus);
		Assert.False(first.IsHide || main.IsHide);

		first.Out();

		Assert.True(main.IsFocus);
		Assert.Equal(1, main.lostFocusCount);
		Assert.Equal(1, main.focusCount);

		UIPopupPanelManager.CloseAll();
		Assert.False(main.IsIn || main.gameObject.activeSelf);
	}

	[Fact]
	public void TS_APIEncryptorDecryptsWhatItEncrypted()
	{
		string text = "Localization,Korean\nPanelPopup_btnOK,확인\n";
		string cipher = BraveRix.TS_APIEncryptor.Encrypt(text);

		Assert.NotEqual(text, cipher);
		Assert.Equal(text, BraveRix.TS_APIEncryptor.Decrypt(cipher));
	}
}
