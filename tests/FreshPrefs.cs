using System;
using System.IO;
using UnityEngine.StandIn;

// Every test of a class that starts the game keeps its PlayerPrefs (its saves) in a file of its
// own, deleted after it, so no test sees another's saves.
public class FreshPrefs : IDisposable
{
	readonly string prefs0 = Engine.prefsPath;
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "fq-" + Guid.NewGuid() + ".json");

	public FreshPrefs()
	{
		Engine.prefsPath = prefs;
	}

	public void Dispose()
	{
		File.Delete(prefs);
		Engine.prefsPath = prefs0;
	}
}
