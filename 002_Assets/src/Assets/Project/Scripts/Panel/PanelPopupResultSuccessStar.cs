/*
 * Shows a rating by activating the first starCount star objects and hiding the rest: a count of
 * zero or less hides all of them, and a count at or above the array length shows all of them.
 */
using UnityEngine;

public class PanelPopupResultSuccessStar : MonoBehaviour {
    //결과창 별점.

    public GameObject[]			starObject;

    public void SetData(int starCount)
    {
        int max = starObject.Length;
        for(int i = 0; i< max;++i)
        {
            starObject[i].SetActive(i < starCount);
        }
        
    }
}
