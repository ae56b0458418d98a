// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaClass and friends): there is no Java
// here, so each Java call asked for is printed as a line, and runOnUiThread runs its runnable.
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		protected string javaName;

		public AndroidJavaObject(string javaName)
		{
			this.javaName = javaName;
		}

		protected void Log(string methodName)
		{
			Console.WriteLine("Java call: " + javaName + "." + methodName);
		}

		public void Call(string methodName, params object[] args)
		{
			Log(methodName);
			if (methodName == "runOnUiThread")
			{
				((AndroidJavaRunnable)args[0])();
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(javaName + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Log(methodName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Log(methodName);
			return default(T);
		}
	}
}
