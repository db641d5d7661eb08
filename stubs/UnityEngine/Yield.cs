// Stands in for the Unity engine: what a coroutine may yield (WaitForSeconds, WaitForEndOfFrame, Coroutine, AsyncOperation...).
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;

		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	// A running coroutine; its state is kept by the Engine.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal Coroutine m_parent;
		internal string m_methodName;
		internal object m_wait;
		internal float m_until;
		internal int m_frame;
		internal bool m_endOfFrame;
		internal bool m_done;
		internal bool m_stopped;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_isDone;

		public bool isDone { get { return m_isDone; } }
	}
}
