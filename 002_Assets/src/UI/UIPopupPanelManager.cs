using System.Collections.Generic;

/// <summary>
/// 열린 팝업의 단계(level) 스택. 패널은 PopupUI 에서 얻고, 여기서는 켜고 끄는 순서만 다룬다.
/// 맨 위 단계의 패널이 포커스를 갖고(OnFocus), 아래 단계는 잃는다(OnLostFocus).
/// 숨김 단계(PlayPopup(panel, true))는 아래 단계 패널들을 강제로 숨기고, 닫히면 되돌린다.
/// 패널이 Out 하면 그 패널이 빠지고, 빈 단계는 닫힌다. 두 단계에 걸친 패널은 새 단계에서 포커스를 다시 받는다.
/// </summary>
public static class UIPopupPanelManager
{
	class Level
	{
		public List<UIPopupPanel> panels = new List<UIPopupPanel>();
		public bool isHidePrev;
	}

	static List<Level> s_listLevel = new List<Level>();

	static Level CurrLevel
	{
		get
		{
			return s_listLevel.Count > 0 ? s_listLevel[s_listLevel.Count - 1] : null;
		}
	}

	#region public
	// 현재 단계를 main(+parents) 로 바꾼다. main 이 없으면 현재 단계를 다시 보인다.
	public static void Play(UIPopupPanel main, UIPopupPanel[] parents = null)
	{
		ClearDestroyed();

		if (s_listLevel.Count == 0)
		{
			s_listLevel.Add(new Level());
		}

		Level level = CurrLevel;
		if (main != null)
		{
			List<UIPopupPanel> oldPanels = level.panels;
			level.panels = MakeList(main, parents);

			for (int i = 0; i < oldPanels.Count; ++i)
			{
				if (level.panels.Contains(oldPanels[i]) == false)
				{
					oldPanels[i].Out();
				}
			}
		}

		ShowLevel(level);
	}

	// 새 단계로 연다. isHidePrev 이면 아래 단계를 숨긴다.
	public static void PlayPopup(UIPopupPanel panel, bool isHidePrev = false)
	{
		if (panel == null)
			return;

		ClearDestroyed();

		Level level = new Level();
		level.panels.Add(panel);
		level.isHidePrev = isHidePrev;
		s_listLevel.Add(level);

		ShowLevel(level);
	}

	// main 과 함께 parents 를 한 단계로 연다.
	public static void PlayPopup(UIPopupPanel main, UIPopupPanel[] parents)
	{
		ClearDestroyed();

		Level level = new Level();
		level.panels = MakeList(main, parents);
		s_listLevel.Add(level);

		LoseFocus(level.panels);
		ShowLevel(level);
	}

	// 현재 단계에 더한다.
	public static void PlayAdd(UIPopupPanel panel)
	{
		if (panel == null)
			return;

		ClearDestroyed();

		if (s_listLevel.Count == 0)
		{
			s_listLevel.Add(new Level());
		}

		Level level = CurrLevel;
		if (level.panels.Contains(panel) == false)
		{
			level.panels.Add(panel);
		}

		ShowLevel(level);
	}

	// 현재 단계를 닫는다. showPanels 는 아래 단계에서 계속(다시) 보일 패널들이다.
	public static void CloseCurrLevel(UIPopupPanel[] showPanels)
	{
		ClearDestroyed();

		Level level = CurrLevel;
		if (level == null)
			return;

		s_listLevel.Remove(level);

		List<UIPopupPanel> keep = MakeList(null, showPanels);
		for (int i = 0; i < level.panels.Count; ++i)
		{
			if (keep.Contains(level.panels[i]) == false)
			{
				level.panels[i].Out();
			}
		}

		Level prev = CurrLevel;
		if (prev == null && keep.Count > 0)
		{
			prev = new Level();
			s_listLevel.Add(prev);
		}

		if (prev != null)
		{
			LoseFocus(keep);
			for (int i = 0; i < keep.Count; ++i)
			{
				if (prev.panels.Contains(keep[i]) == false)
				{
					prev.panels.Add(keep[i]);
				}
			}
			ShowLevel(prev);
		}
	}

	public static void CloseAll()
	{
		List<Level> levels = s_listLevel;
		s_listLevel = new List<Level>();

		for (int i = levels.Count - 1; i >= 0; --i)
		{
			for (int j = 0; j < levels[i].panels.Count; ++j)
			{
				if (levels[i].panels[j] != null)
				{
					levels[i].panels[j].OutNow();
				}
			}
		}
	}
	#endregion

	#region UIPopupPanel
	// 패널이 Out 했다: 모든 단계에서 빼고, 빈 단계를 닫는다.
	internal static void Remove(UIPopupPanel panel)
	{
		bool isChanged = false;
		for (int i = s_listLevel.Count - 1; i >= 0; --i)
		{
			if (s_listLevel[i].panels.Remove(panel))
			{
				isChanged = true;
				if (s_listLevel[i].panels.Count == 0)
				{
					s_listLevel.RemoveAt(i);
				}
			}
		}

		if (isChanged)
		{
			Refresh();
		}
	}
	#endregion

	#region private
	static List<UIPopupPanel> MakeList(UIPopupPanel main, UIPopupPanel[] parents)
	{
		List<UIPopupPanel> list = new List<UIPopupPanel>();
		if (main != null)
		{
			list.Add(main);
		}

		if (parents != null)
		{
			for (int i = 0; i < parents.Length; ++i)
			{
				if (parents[i] != null && list.Contains(parents[i]) == false)
				{
					list.Add(parents[i]);
				}
			}
		}
		return list;
	}

	// 이미 열린 패널도 새 단계에서는 포커스를 새로 받는다 (OnFocus 로 그 단계에 맞춤)
	static void LoseFocus(List<UIPopupPanel> panels)
	{
		for (int i = 0; i < panels.Count; ++i)
		{
			if (panels[i].IsIn)
			{
				panels[i].LostFocus();
			}
		}
	}

	static void ShowLevel(Level level)
	{
		UIPopupPanel[] panels = level.panels.ToArray();
		for (int i = 0; i < panels.Length; ++i)
		{
			if (panels[i].IsIn == false && s_listLevel.Contains(level) && level.panels.Contains(panels[i]))
			{
				panels[i].In();
			}
		}

		Refresh();
	}

	// 맨 위 단계만 포커스를 갖고, 숨김 단계 아래의 패널은 숨는다.
	static void Refresh()
	{
		ClearDestroyed();

		List<UIPopupPanel> done = new List<UIPopupPanel>();
		Level[] levels = s_listLevel.ToArray();
		bool isHide = false;

		for (int i = levels.Length - 1; i >= 0; --i)
		{
			Level level = levels[i];
			bool isTop = (i == levels.Length - 1);
			UIPopupPanel[] panels = level.panels.ToArray();

			for (int j = 0; j < panels.Length; ++j)
			{
				UIPopupPanel panel = panels[j];
				if (panel.IsIn == false || done.Contains(panel))
					continue;

				done.Add(panel);

				if (isHide)
				{
					panel.ForceHide();
				}
				else
				{
					panel.RestoreForceHide();
				}

				if (isTop)
				{
					panel.Focus();
				}
				else
				{
					panel.LostFocus();
				}
			}

			if (level.isHidePrev)
			{
				isHide = true;
			}
		}
	}

	// 씬이 바뀌어 없어진 패널은 뺀다.
	static void ClearDestroyed()
	{
		for (int i = s_listLevel.Count - 1; i >= 0; --i)
		{
			s_listLevel[i].panels.RemoveAll(panel => panel == null);
			if (s_listLevel[i].panels.Count == 0)
			{
				s_listLevel.RemoveAt(i);
			}
		}
	}
	#endregion
}
