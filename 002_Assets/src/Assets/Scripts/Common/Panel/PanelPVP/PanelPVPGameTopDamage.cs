/*
 * Shows one damage number: Play moves it, writes the localized minus text, activates it and
 * restarts its animation, and Stop hides it.
 */
using UnityEngine;

public class PanelPVPGameTopDamage : MonoBehaviourObject 
{
	public UILabel						labelDamage;
	public Animation					animationObject;

	public void Play(Vector3 position, float damage)
	{
		this._localPosition				= position;		
		this.labelDamage.text			= Localization.Get("MinusNumber", damage);

		this.SetActive(true);
		// Stopping before playing makes the clip start from its beginning even when an earlier hit
		// is still animating.
		this.animationObject.Stop();
		this.animationObject.Play();
	}

	public void Stop()
	{
		this.SetActive(false);
	}
}
