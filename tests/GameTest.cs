using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a new run of the game would: cleared settings, an empty engine, the scripts' statics at their defaults.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PreviewLabs.PlayerPrefs.DeleteAll();
		Engine.Reset();
		foreach (FieldInfo field in typeof(mainMenu).Assembly.GetTypes().Where(type => type.Namespace == null)
			.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
		{
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		}
	}

	protected static GameObject Prefab(string name)
	{
		GameObject prefab = GameObject.Prefab(name);
		prefab.audio.clip = new AudioClip(name);
		return prefab;
	}

	protected static GameObject[] Objects(string name)
	{
		return Engine.scene.Where(gameObject => gameObject.name == name).ToArray();
	}

	protected static void Tap(string name)
	{
		Engine.Tap(GameObject.Find(name));
	}

	protected static int Count(string line)
	{
		return Engine.output.Count(printed => printed == line);
	}
}
