using System;
using System.Collections;
using System.Collections.Generic;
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

	static readonly Dictionary<FieldInfo, object> launch = new Dictionary<FieldInfo, object>();

	/// <summary>
	/// Puts every static field back to the value it had before the first test ran any game code.
	/// </summary>
	static void ResetStatics (Assembly assembly) {
		foreach(Type type in assembly.GetTypes()){
			if(type.IsGenericTypeDefinition || type.Namespace == "UnityEngine")
				continue;
			foreach(FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
				if(f.IsLiteral || f.IsInitOnly)
					continue;
				if(!launch.ContainsKey(f))
					launch[f] = f.GetValue(null);
				object value = launch[f];
				if(value is Array)
					value = ((Array)value).Clone();
				else if(value is IList)
					value = Activator.CreateInstance(value.GetType(), value);
				f.SetValue(null, value);
			}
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
		if(Directory.Exists(Path.GetDirectoryName(prefs)))
			Directory.Delete(Path.GetDirectoryName(prefs), true);
	}
}
