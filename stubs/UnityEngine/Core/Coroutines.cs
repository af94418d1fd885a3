// Stand-in for Unity's coroutine types (Unity is not here): what a coroutine may yield; the frame
// loop in Engine resumes them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done, endOfFrame;
		internal Coroutine waitFor;
		internal int waitFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	// Yielding one waits, a frame at a time, while keepWaiting is true.
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext() { return keepWaiting; }

		public virtual void Reset() { }
	}

	// Waits on unscaled time (Time.realtimeSinceStartup), so it runs on while timeScale is 0.
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float seconds;
		double until = -1;

		public WaitForSecondsRealtime(float time) { seconds = time; }

		public override bool keepWaiting
		{
			get
			{
				if (until < 0) until = Engine.realtime + seconds;
				if (Engine.realtime < until - 1e-6) return true;
				until = -1;
				return false;
			}
		}
	}
}
