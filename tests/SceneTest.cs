/*
 * Base class for the scene tests. Each test gets a reset host and has its Console output captured
 * in Log, which Dispose restores. Load builds the scene, passes the root to setUp before
 * activating it, and runs the host.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter Log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected SceneTest()
	{
		Host.Reset();
		// Debug.Log writes to Console, so logged text lands in Log for the asserts.
		Console.SetOut(Log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected static void Load(float seconds = 5f, Action<GameObject> setUp = null)
	{
		GameObject root = Scene.Build();
		// setUp runs before SetActive(true), so its changes are in place when the root is
		// activated.
		setUp?.Invoke(root);
		root.SetActive(true);
		Host.Run(seconds);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Scene.Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		return Get<tk2dTextMesh>(name).text;
	}

	protected static bool Shown(string name)
	{
		return Scene.Find(name).activeInHierarchy;
	}
}
