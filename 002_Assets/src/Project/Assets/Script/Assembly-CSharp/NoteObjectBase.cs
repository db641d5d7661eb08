/*
 * Contract for pooled notes: Play binds and shows an event, and Stop hides it.
 */
using UnityEngine;

public abstract class NoteObjectBase : MonoBehaviourObject {
	public abstract void Play(PatternEventInfo patternEventInfo);
	public abstract void Stop();
}
