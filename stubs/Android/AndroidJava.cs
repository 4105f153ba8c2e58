// Stand-in for Unity's Android JNI bridge (AndroidJavaObject / AndroidJavaClass): records the calls
// (class, method and string arguments) and logs the share sheet when an activity is started.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class AndroidJavaObject
	{
		// Every construction and call, in order, e.g. "call android.content.Intent.putExtra(EXTRA_TEXT, ...)".
		public static List<string> Calls = new List<string>();

		readonly string className;

		// Calls already shown by an earlier share sheet line.
		static int logged;

		// Only a test's own call sets it: calls of this method name throw, as a failing Java call does.
		public static string FailingMethod;

		// A new start of the app (EngineHost.Reset) forgets the calls and the failing method.
		static AndroidJavaObject()
		{
			EngineHost.AfterReset += () => { Calls.Clear(); logged = 0; FailingMethod = null; };
		}

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Record("new " + className + Args(args));
		}

		// A returned Java object: named after the call that gave it.
		protected AndroidJavaObject(string className, bool unrecorded)
		{
			this.className = className;
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Record("call " + className + "." + methodName + Args(args));
			return Returned<ReturnType>(className + "." + methodName);
		}

		public void Call(string methodName, params object[] args)
		{
			Record("call " + className + "." + methodName + Args(args));
			if (methodName == "startActivity")
			{
				Debug.Log("share sheet: " + string.Join(" | ", Calls.GetRange(logged, Calls.Count - logged)));
				logged = Calls.Count;
				// The sheet closes at once: the app has focus again.
				EngineHost.ApplicationFocus (true);
			}
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			Record("callstatic " + className + "." + methodName + Args(args));
			return Returned<ReturnType>(className + "." + methodName);
		}

		// A static field: a string field gives its own name (the Intent constants), an object field a new object.
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Record("getstatic " + className + "." + fieldName);
			return Returned<FieldType>(fieldName);
		}

		static T Returned<T>(string name)
		{
			if (typeof(T) == typeof(string))
				return (T)(object)name;
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(name, false);
			return default(T);
		}

		static string Args(object[] args)
		{
			List<string> parts = new List<string>();
			foreach (object a in args)
				parts.Add(a is AndroidJavaObject ? "<" + ((AndroidJavaObject)a).className + ">" : "" + a);
			return "(" + string.Join(", ", parts) + ")";
		}

		protected static void Record(string call)
		{
			Calls.Add(call);
			if (FailingMethod != null && call.Contains("." + FailingMethod + "("))
				throw new AndroidJavaException("java.lang.RuntimeException: " + call);
		}
	}

	public class AndroidJavaException : System.Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, false)
		{
			Record("class " + className);
		}
	}
}
