/*
 * Scene-wide access point that routes a pattern event type to the matching object pool and returns
 * the fetched note as NoteObjectBase. Awake stores the instance statically, so Instance is null
 * until then and afterwards refers to the last one woken.
 */
using UnityEngine;

public class NoteObjectPool : MonoBehaviour {
	public ObjectPool defaultObjectPool;
	public ObjectPool longStartObjectPool;
	public ObjectPool longMiddleObjectPool;
	public ObjectPool longEndObjectPool;
	public ObjectPool dragObjectPool;
	
	static NoteObjectPool s_instance;
	public static NoteObjectPool Instance {
		get {
			return s_instance;
		}
	}
	
	void Awake() {
		s_instance = this;

		// The tap pool and the three long-note pools get isActiveOff cleared; the drag pool keeps
		// its own setting.
		defaultObjectPool.isActiveOff = false;
		longStartObjectPool.isActiveOff = false;
		longMiddleObjectPool.isActiveOff = false;
		longEndObjectPool.isActiveOff = false;
	}
	
	public NoteObjectBase GetNoteObject(CommonDefine.PatternEventType eventType) {
		NoteObjectBase noteObject = null;
		switch(eventType) {
		case CommonDefine.PatternEventType.Default:
			noteObject = (NoteObjectBase)defaultObjectPool.GetNoteObject();
			break;
		case CommonDefine.PatternEventType.LongStart:
			noteObject = (NoteObjectBase)longStartObjectPool.GetNoteObject();
			break;
		case CommonDefine.PatternEventType.LongMiddle:
			noteObject = (NoteObjectBase)longMiddleObjectPool.GetNoteObject();
			break;
		case CommonDefine.PatternEventType.LongEnd:
			noteObject = (NoteObjectBase)longEndObjectPool.GetNoteObject();
			break;
		case CommonDefine.PatternEventType.Drag:
			noteObject = (NoteObjectBase)dragObjectPool.GetNoteObject();
			break;
		}
		
		return noteObject;
	}
}
