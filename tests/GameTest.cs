using System;
using System.IO;
using CraftGame;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example host afresh at the main menu, its saves in a new temporary folder.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		PlayerPrefs.DeleteAll();
		Play.Start();
	}

	protected static WorldScript World
	{
		get { return MonoSingleton<WorldScript>.GetInstance(); }
	}

	protected static void Run(params string[] pLines)
	{
		foreach (string line in pLines)
			Play.Run(line);
	}

	/// <summary>
	/// What the game logs while the action runs.
	/// </summary>
	protected static string Output(Action pAction)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			pAction();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static T Get<T>(string pObjectName) where T : Component
	{
		return GameObject.Find(pObjectName).GetComponent<T>();
	}

	/// <summary>
	/// The game level with a generated world, grass and flowers at the given probability.
	/// </summary>
	protected static void Generate(float pGrassProbability)
	{
		MonoSingletonPersistent<SceneManager>.GetInstance().generateNewWorld = true;
		Application.LoadLevel("CraftGame");
		Engine.Frame();
		MonoSingleton<GameManager>.GetInstance().grassProbability = pGrassProbability;
		Run("frames 2");
	}

	protected static int Vertices(string pChunkName)
	{
		return Get<MeshFilter>(pChunkName).mesh.vertices.Length;
	}
}
