/*
 * Data holder for one sort button: its selection highlight and its click object.
 */
using UnityEngine;

public class UIObjectSortListBtn : MonoBehaviour {

	public GameObject sprSelected;
	public GameObject objSelf;
}
