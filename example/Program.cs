// Plays the host's part: activates the scene, runs the loading to its end, then sends each tap read
// from standard input ("<object name> <message> [argument]", "name#N" for the N-th object of that
// name) as a tk2d button would, runs two seconds of game time and prints the screen.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Build().SetActive(true);
		Host.Run(5f);
		PrintScreen();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] tap = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (tap.Length < 2)
			{
				continue;
			}
			Console.WriteLine("> " + line);
			GameObject target = Scene.Find(tap[0]);
			int number;
			if (target == null)
			{
				Console.WriteLine("No object named " + tap[0]);
				continue;
			}
			if (tap.Length == 2)
			{
				target.SendMessage(tap[1]);
			}
			else if (int.TryParse(tap[2], out number))
			{
				target.SendMessage(tap[1], number);
			}
			else
			{
				target.SendMessage(tap[1], tap[2]);
			}
			Host.Run(2f);
			PrintScreen();
		}
	}

	static void PrintScreen()
	{
		Console.WriteLine("--- screen ---");
		foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
		{
			tk2dTextMesh text = o.GetComponent<tk2dTextMesh>();
			tk2dSprite sprite = o.GetComponent<tk2dSprite>();
			string name = (o.transform.parent != null ? o.transform.parent.name + "/" : string.Empty) + o.name;
			if (text != null && text.text != string.Empty)
			{
				Console.WriteLine(name + ": " + text.text);
			}
			if (sprite != null)
			{
				Console.WriteLine(name + ": [" + sprite.spriteName + "]");
			}
		}
	}
}
