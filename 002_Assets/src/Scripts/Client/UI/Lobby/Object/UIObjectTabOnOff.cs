/*
 * Two-state tab that shows either objNormal or objSelected and remembers which one is selected.
 * SetEnable changes the selection. SetActive(false) hides both without forgetting it, and
 * SetActive(true) restores the remembered view.
 */
using UnityEngine;

public class UIObjectTabOnOff : MonoBehaviour
{
    [SerializeField]
    private GameObject objNormal;

    [SerializeField]
    private GameObject objSelected;

	private bool m_isActivated = false;

	public bool IsActivated
	{
		get
		{
			return m_isActivated;
		}
	}

    /// <summary>
    /// Returns objNormal, not this component's own object.
    /// </summary>
    public GameObject SelfObj
    {
        get
        {
            return objNormal;
        }
    }

	public void SetEnable(bool enable)
	{
		objNormal.SetActive(!enable);
		objSelected.SetActive(enable);
		m_isActivated = enable;
	}

	public void SetActive(bool active)
	{
		if(!active)
		{
			objNormal.SetActive(active);
			objSelected.SetActive(active);
		}
		else
		{
			objNormal.SetActive(!m_isActivated);
			objSelected.SetActive(m_isActivated);
		}
	}
}
