// Stand-in for the phone side that the game reaches through AndroidJavaClass/AndroidJavaObject: expansion file path, log, full-version query and purchase (never bought unless a test says so).
using System;
using System.IO;

namespace UnityEngine
{
	public static class AndroidPhone
	{
		public const string ObbFileName = "main.obb";
		private static bool bought;
		private static string lastCaller;

		internal static void Reset()
		{
			bought = false;
			lastCaller = null;
		}

		/// <summary>For a test's own call only: the store answers that the full version is bought.</summary>
		public static void AnswerBoughtForTest(bool value) { bought = value; }

		public static string ObbPath { get { return Path.Combine(Application.persistentDataPath, ObbFileName); } }

		internal static object Call(string method, object[] args)
		{
			switch (method)
			{
				case "getObbPath":
					return File.Exists(ObbPath) ? ObbPath : null;
				case "log":
					Engine.Report("log: " + string.Join(" ", args));
					return null;
				case "checkFullVersion":
					lastCaller = (string)args[0];
					Answer("versionQueryCallback");
					return null;
				case "onBuy":
					Answer("onPurchaseFinished");
					return null;
				default:
					throw new ArgumentException("the phone has no method " + method);
			}
		}

		// As UnitySendMessage does, the answer reaches the object on a later frame.
		private static void Answer(string method)
		{
			string caller = lastCaller, answer = bought ? "true" : "false";
			Engine.After(0, () =>
			{
				var target = caller == null ? null : GameObject.Find(caller);
				if (target != null) target.SendMessage(method, answer);
			});
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }

		public void Call(string methodName, params object[] args) { AndroidPhone.Call(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)AndroidPhone.Call(methodName, args); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public void CallStatic(string methodName, params object[] args) { AndroidPhone.Call(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return (T)AndroidPhone.Call(methodName, args); }

		public T GetStatic<T>(string fieldName)
		{
			if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("activity");
			throw new ArgumentException("the phone has no field " + fieldName);
		}
	}
}
