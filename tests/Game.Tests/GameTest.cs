using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a freshly loaded first scene, with the game's static state as at launch and
/// saved data in a folder of its own. Cmd runs a console host command as a player types it.
/// </summary>
public abstract class GameTest : IDisposable {
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"), "prefs.txt");

	protected GameTest () {
		ResetStatics(typeof(UIManager).Assembly);
		ResetStatics(typeof(MMSDK).Assembly);
		Restart();
	}

	static void ResetStatics (Assembly assembly) {
		foreach(Type type in assembly.GetTypes()){
			if(type.IsGenericTypeDefinition || type.Namespace == "UnityEngine")
				continue;
			foreach(FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if(!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, null);
			if(type.TypeInitializer != null)
				type.TypeInitializer.Invoke(null, null);
		}
	}

	/// <summary>
	/// Starts the game again on the same saved data, as a player relaunching it.
	/// </summary>
	protected void Restart () {
		Scenes.Start(prefs);
		Host.Run(0.6f);
	}

	protected void Cmd (string line) {
		Program.Do(line.Split(' '));
	}

	protected static GameObject Screen (string name) {
		return GameObject.Find(name + "(Clone)");
	}

	protected static string Label (string path) {
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	public void Dispose () {
		Directory.Delete(Path.GetDirectoryName(prefs), true);
	}
}
