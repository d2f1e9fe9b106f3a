// The start: builds the scene and reads the player's commands, one a line, until the input ends or
// the game quits.
using System;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static void Main()
		{
			bool quit = false;
			Application.quitting += () => quit = true;
			Scene.Build();
			string line;
			while (!quit && (line = Console.ReadLine()) != null) {
				Commands.Run(line);
			}
		}
	}
}
