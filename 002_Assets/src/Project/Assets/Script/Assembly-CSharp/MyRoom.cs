/*
 * Hooks a click handler on the user character object when the room panel wakes.
 */
using UnityEngine;
/// <summary>
/// マイルーム
/// </summary>
public class MyRoom : UIPopupPanel {
	
	public GameObject userCharacter;

	void Awake()
	{
		UIEventListener.Get(userCharacter).onClick = OnDragFunction; 
	}

	void OnDragFunction( GameObject go) {
		if (go == userCharacter) 
		{
		}
	}

}
