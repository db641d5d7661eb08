/*
 * Draws a straight connector between two stage positions. It places the sprite at the start, sets
 * its width to the distance, rotates it around z to point at the end, and picks the cleared or
 * uncleared sprite name.
 */
using UnityEngine;

public class UIObjectStageLine : MonoBehaviour
{
	public UISprite transImg;

	public string[] strClerarLine = new string[2]{"BackCampaignStageLine1","BackCampaignStageLine2"};

	public void IsLine(bool isHiddenClear)
	{
		gameObject.SetActive(isHiddenClear);
	}

	public void SetData(Vector3 start_pos, Vector3 end_pos, bool IsStageClear)
	{
		int tempIndex = IsStageClear == true ? 1 : 0;
		transImg.spriteName =  strClerarLine[tempIndex];

		gameObject.transform.localPosition = start_pos;
		// z is zeroed after placement, so the start's z still sets the position but does not
		// affect length or angle.
		start_pos.z = end_pos.z = 0.0f;

		Vector3 vec = end_pos - start_pos;
		Vector3 temp = transImg.gameObject.transform.localScale;
		transImg.width = (int)vec.magnitude;
		transImg.gameObject.transform.localScale = temp;
		vec.Normalize();

		float dot = Vector3.Dot(vec, Vector3.right);
		float angle = Mathf.Acos(dot);

		// Acos alone gives 0 to 180 degrees, and the cross product's z sign selects downward
		// directions. For example, an end directly below the start gives vec (0,-1,0), cross z of
		// 1, and an angle of -90.
		Vector3 cross = Vector3.Cross(vec, Vector3.right);
		if (cross.z > 0)
		{
			angle = -angle;
		}

		transImg.gameObject.transform.localRotation = Quaternion.Euler(0,0,(angle* Mathf.Rad2Deg));
	}
}
