/*
 * Holds a stage key as an integer set on a GameObject.
 */
using UnityEngine;

public class PanelCampaignPostionStageKey : MonoBehaviour
{
    public int stageKey;
}
