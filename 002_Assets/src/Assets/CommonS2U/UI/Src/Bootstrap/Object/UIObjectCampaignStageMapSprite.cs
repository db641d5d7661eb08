/*
 * Holds two editor-assigned glow sprites for a campaign stage map.
 */
using UnityEngine;

public class UIObjectCampaignStageMapSprite : MonoBehaviour
{
	public UISprite spriteGlowMap1;
	public UISprite spriteGlowMap2;
}
