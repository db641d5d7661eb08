/*
 * Keeps the adlib, poten and sense display objects hidden from the moment the component wakes, so
 * none of them appears until something else turns it on.
 */
using UnityEngine;

public class InGameCharacterObjectStatText : MonoBehaviour
{
    public GameObject adlibObject;
    public GameObject potenObject;
    public GameObject senseObject;

    public Animation animationObject;

    private void Awake()
    {
        adlibObject.SetActive(false);
        potenObject.SetActive(false);
        senseObject.SetActive(false);
    }

    public void PlayAdlib()
    {
    }

    public void PlayPoten()
    {
    }

    public void PlaySense()
    {
    }

    private void PlayAnimation()
    {
    }
}
