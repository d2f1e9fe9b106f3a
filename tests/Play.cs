using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

// The stand-in's world is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Builds the example's scene and plays commands on it as a player would.</summary>
	public static class Play
	{
		/// <summary>What the commands printed.</summary>
		public static string Run(params string[] commands)
		{
			Scene.Build();
			return More(commands);
		}

		/// <summary>More commands on the scene already built; what they printed.</summary>
		public static string More(params string[] commands)
		{
			return Output(() => { foreach (var command in commands) { Commands.Run(command); } });
		}

		/// <summary>What the action printed.</summary>
		public static string Output(Action action)
		{
			var output = new StringWriter();
			var console = Console.Out;
			Console.SetOut(output);
			try {
				action();
			} finally {
				Console.SetOut(console);
			}
			return output.ToString();
		}

		/// <summary>The line that `look` prints for the object, or null.</summary>
		public static string Line(string look, string name)
		{
			return look.Split('\n').FirstOrDefault(line => line.StartsWith(name + " "));
		}

		public static T Get<T>(string name) { return Commands.Find(name).GetComponent<T>(); }

		/// <summary>From the start to the group screen with the first country.</summary>
		public static readonly string[] ToGroupScreen = { "wait 1", "tap StartButton", "wait 2", "tap StartButton", "wait 2" };

		/// <summary>From the start to a match under way, the ball served.</summary>
		public static readonly string[] ToMatch = ToGroupScreen.Concat(new[] { "tap StartButton", "wait 5.5" }).ToArray();

		/// <summary>Goals half a second apart in the goal named.</summary>
		public static string[] Goals(int count, string goal)
		{
			return Enumerable.Repeat(new[] { "hit " + goal, "wait 0.5" }, count).SelectMany(pair => pair).ToArray();
		}

		/// <summary>From the group or fixture screen: a match won 4-0, then continue.</summary>
		public static readonly string[] WinMatch = new[] { "tap StartButton", "wait 5.5" }.Concat(Goals(4, "OpponentGoal")).Concat(new[] { "wait 2", "tap continueButton", "wait 2" }).ToArray();
	}
}
