/*
 * Caps the frame rate at 60 and, on wake, stores one twelfth of the screen width and height; its
 * GUI pass checks a static flag.
 */
using UnityEngine;


public class PatternTest : MonoBehaviour
{
	float deltax = 0f;
	float deltay = 0f;
	int		nClear = 0;
	string	score = string.Empty;
	
	static bool sIsGUI = true;
	void Awake()
	{
		Application.targetFrameRate = 60;
		deltax = Screen.width/12f;
		deltay = Screen.height/12f;
		
	}
	void OnGUI()
	{
		if(sIsGUI)
		{
			int a = 0;
		}
	}
}
