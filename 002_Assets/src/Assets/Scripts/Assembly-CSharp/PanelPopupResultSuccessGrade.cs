/*
 * Holds a single grade sprite reference and has no behaviour of its own.
 */
using UnityEngine;
public class PanelPopupResultSuccessGrade : MonoBehaviour
{
    public UISprite grade;
}
