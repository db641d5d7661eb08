/*
 * Holds the scene's three coolbomb pools and hands out an effect object by note event type.
 * Default and drag events use their own pools, and the three long-note types use the long pool
 * chosen by side. Instance stays null until Awake runs, and any other event type returns null.
 */
using UnityEngine;


public class CoolbombPool : MonoBehaviour
{
	public ObjectPool defaultCoolbombPool;
	public LongNoteObjectPool longCoolbombPool;
	public ObjectPool dragCoolbombPool;

	static CoolbombPool	s_instance;
	public static CoolbombPool Instance
	{
		get
		{
			return s_instance;
		}
	}

	void Awake()
	{
		// A later Awake overwrites this, so only the most recently awakened pool is reachable.
		s_instance = this;
	}

	public CoolbombObject GetCoolbombObject(CommonDefine.PatternEventType type, CommonDefine.LongNonteSide side)
	{
		CoolbombObject activeParticle = null;

		switch (type)
		{
			case CommonDefine.PatternEventType.Default:
				activeParticle = defaultCoolbombPool.GetCoolObject();
				break;
			case CommonDefine.PatternEventType.Drag:
				activeParticle = dragCoolbombPool.GetCoolObject();
				break;
			case CommonDefine.PatternEventType.LongStart:
			case CommonDefine.PatternEventType.LongMiddle:
			case CommonDefine.PatternEventType.LongEnd:
				activeParticle = longCoolbombPool.GetCoolObject(side);
				break;
		}

		return activeParticle;
	}
}
