/*
 * Copies the public color onto this object's renderer material every frame.
 */
using UnityEngine;

public class ObjectColor : MonoBehaviour {

    public Color color = Color.white;

    void Update()
    {
        gameObject.renderer.material.color = color;
    }
}
