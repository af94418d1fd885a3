// Stand-in for UnityEngine.AndroidJavaClass (Unity is not here, nor the device's Java plug-in): a static
// call is recorded in AndroidJavaClass.calls and printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaClass : IDisposable
	{
		public static readonly List<string> calls = new List<string>();
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(", ", (args ?? new object[0]).Select(a => a is string s ? "\"" + s + "\"" : a == null ? "null" : Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture))) + ")";
			calls.Add(call);
			Console.WriteLine("[AndroidJavaClass] " + call);
		}

		public void Dispose() { }
	}
}
