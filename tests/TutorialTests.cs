using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The first-run tutorial as the player plays it: its scene from the start's table, the song's notes hit by touches on
// the lanes (one early, one left alone), judged by their timing, the result, then Title.
public class TutorialTests : IDisposable
{
	// tuto_pattern.txt: (seconds, lane) of each note; the long note on lane 0 at 7 s lasts a second
	static readonly float[,] Notes = { { 2, 3 }, { 3, 1 }, { 4, 4 }, { 5, 2 }, { 6, 5 }, { 7, 0 }, { 9, 1 }, { 10, 3 }, { 11, 0 }, { 12, 5 }, { 13, 2 }, { 14, 4 }, { 15, 0 }, { 16, 3 }, { 17, 1 } };

	readonly string m_data = Path.Combine(Path.GetTempPath(), "zenvonia-tuto-" + Guid.NewGuid().ToString("N"));

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(m_data, true);
	}

	static void Frames(float seconds)
	{
		for (float t = 0f; t < seconds; t += 1f / 30f)
			Engine.Frame(1f / 30f);
	}

	static void Click(string name)
	{
		GameObject target = Player.Find(name);
		Assert.True(target != null, name);
		UICamera.Click(target);
		Frames(3f);
	}

	[Fact]
	public void TheTutorialSongIsPlayedJudgedAndLeadsToTitle()
	{
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "ZenvoNia.sln")))
			root = Path.GetDirectoryName(root);
		Directory.CreateDirectory(m_data);
		Engine.DataFolder = m_data;
		Player.Setup(root);
		Localization.LoadCSV(File.ReadAllBytes(Path.Combine(root, "002_Assets", "Localization.txt")));		// what Initialize downloads
		Engine.LoadScene("InitTutorial");
		Frames(3f);

		Click("btnStart");
		Click("btnOk");
		for (int i = 0; i < 5; i++)
			Click("btnNext2[" + i + "]");
		Click("btnOk");

		InitTutoPatternPlayer song = InitTutoPatternPlayer.Instance;
		Assert.True(song.IsPlaying);
		for (int note = 0; note < Notes.GetLength(0); note++)
		{
			// note 1 is touched 0.2 s early (Good), note 4 is left alone (Miss); the long note is held
			float lead = note == 1 ? 0.25f : 0.04f;
			while (song.CurTime < Notes[note, 0] - lead)
				Engine.Frame(1f / 30f);
			if (note != 4)
				Input.AddTouch(Camera.main.WorldToScreenPoint(TimeLine.Instance.TrackToPosition(Notes[note, 1])), note == 5 ? 1.1f : 0.1f);
		}
		Frames(1f);

		GameData data = InitTutoInGamePlayer.Instance.Gamedata;
		Assert.Equal(1, data.judgmentCount[(int)CommonDefine.Judgment.Good].Int);
		Assert.Equal(1, data.judgmentCount[(int)CommonDefine.Judgment.Miss].Int);
		Assert.True(data.judgmentCount[(int)CommonDefine.Judgment.Perfect].Int >= 13);
		Assert.Equal(100 * (data.judgmentNoteCount.Int - 1), InitTutoInGamePlayer.Instance.Score);
		Assert.Contains(Engine.AllObjects, go => go.name == "labelScore" && go.GetComponent<UILabel>().text == InitTutoInGamePlayer.Instance.Score.ToString("n0"));

		// the song ends: the result, then Yuna's last word, then Title
		while (Application.loadedLevelName == "InitTutorial" && Engine.Find("InitTutoPanelPopupCharacter(Clone)") == null)
			Engine.Frame(1f / 30f);
		Assert.Contains(Engine.AllObjects, go => go.GetComponent<InitTutoPanelResult>() != null);
		Click("btnOk");
		Frames(1f);
		Assert.Equal("Title", Application.loadedLevelName);
	}
}
