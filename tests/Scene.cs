using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts on a new save with an empty scene, and drives the scripts through the host.</summary>
public abstract class Scene
{
	readonly Host host = new Host ();

	protected Scene ()
	{
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
	}

	protected void Run (string commands) => host.Run (commands);
	protected GameObject Find (string name) => host.Find (name);
	protected T Get<T> (string name) => host.Find (name).GetComponent<T> ();
	protected static bool Logged (string line) => Engine.log.Contains (line);
}
