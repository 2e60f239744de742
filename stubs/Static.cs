// Stand-in for Unity's static services (UnityEngine.Screen, Time, Input, Application, Debug) and the
// HideInInspector attribute. Time runs in fixed steps of 1/60 s; Input is set by the host.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Time
	{
		public static float deltaTime { get { return 1.0f / 60.0f; } }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool s_ButtonUp;

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && s_ButtonUp;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Program")).FullName; }
		}

		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.s_PendingLevel = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public class HideInInspector : Attribute { }
}
