// Stand-in for UnityEngine.Events (Unity is not here): UnityEvent with the scene's persistent calls and runtime listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract class UnityEventBase
	{
		// A call wired in the scene or prefab: copied by Instantiate with its target pointed at the copy.
		[Serializable]
		internal class PersistentCall
		{
			public UnityEngine.Object target;
			public string methodName;
			public object argument;
		}

		List<PersistentCall> persistentCalls = new List<PersistentCall>();
		[NonSerialized] List<Delegate> runtimeCalls;

		public void AddPersistentListener(UnityEngine.Object target, string methodName, object argument = null)
		{
			if (target == null) throw new ArgumentNullException(nameof(target));
			if (!target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Any(m => m.Name == methodName && m.GetParameters().Length <= 1))
				throw new ArgumentException("no public method " + methodName + " on " + target.GetType().Name);
			persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
		}

		public void RemoveAllListeners() { runtimeCalls?.Clear(); }

		protected void AddCall(Delegate call) { (runtimeCalls ??= new List<Delegate>()).Add(call); }

		protected void RemoveCall(Delegate call) { runtimeCalls?.Remove(call); }

		// Persistent calls first, then the runtime listeners (a snapshot: listeners may change them).
		protected void InvokeAll(object[] eventArgs, Action<Delegate> runtimeInvoke)
		{
			foreach (PersistentCall call in persistentCalls.ToArray())
				InvokePersistent(call, eventArgs);
			if (runtimeCalls == null) return;
			foreach (Delegate d in runtimeCalls.ToArray())
				runtimeInvoke(d);
		}

		static void InvokePersistent(PersistentCall call, object[] eventArgs)
		{
			if (call.target == null) return;
			object[] args = call.argument != null ? new[] { call.argument } : eventArgs;
			MethodInfo method = Find(call.target.GetType(), call.methodName, args);
			if (method == null && call.argument == null && args.Length > 0)
				method = Find(call.target.GetType(), call.methodName, args = Array.Empty<object>());
			// Unlike Unity, which skips a persistent call whose method cannot be found, this stub
			// throws MissingMethodException when the event is invoked.
			if (method == null)
				throw new MissingMethodException(call.target.GetType().Name, call.methodName);
			try { method.Invoke(call.target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		static MethodInfo Find(Type type, string name, object[] args)
		{
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if (m.Name != name) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length != args.Length) continue;
				if (ps.Length == 0 || (args[0] == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(args[0])))
					return m;
			}
			return null;
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void RemoveListener(UnityAction call) { RemoveCall(call); }
		public void Invoke() { InvokeAll(Array.Empty<object>(), d => ((UnityAction)d)()); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
		public void Invoke(T0 arg0) { InvokeAll(new object[] { arg0 }, d => ((UnityAction<T0>)d)(arg0)); }
	}
}
