// The start: loads the game's first scene, Intro, runs a second, then taps each object named on the
// command line and runs two seconds after each tap; last, it prints the settings saved.
using System;
using System.Linq;
using UnityEngine;

Host.Intro();
Engine.Run(1f);
foreach (string name in args)
{
	GameObject target = GameObject.Find(name);
	if (target == null)
	{
		Console.WriteLine("no object named " + name);
		continue;
	}
	Engine.Tap(target);
	Engine.Run(2f);
}
Console.WriteLine("settings:" + string.Join("", new[] { "level", "sound", "lod", "language", "theme", "cloudout", "secondvideo" }
	.Select(key => " " + key + "=" + PreviewLabs.PlayerPrefs.GetInt(key))));
