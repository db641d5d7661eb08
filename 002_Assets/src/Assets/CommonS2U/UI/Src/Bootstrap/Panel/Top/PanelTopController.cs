/*
 * Base for top-panel controllers: every virtual hook here is empty, so subclasses override only
 * the updates they need.
 */
using UnityEngine;

public class PanelTopController : MonoBehaviour
{
	public virtual void SetData()
	{
	}
	
	public virtual void SetData(BaseCommon.BaseStage_Clear_Condition _condition)
	{
	}
	
	public virtual void UpdateSong()
	{
	}
	
	public virtual void UpdateScore(CommonDefine.Judgment judgment)
	{
	}
	
	public virtual void UpdateClear()
	{
	}
	
	public virtual void UpdateThumbnail()
	{
	}
	
	public virtual void Stop()
	{
	}
}
