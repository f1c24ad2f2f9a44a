using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh scene as the player builds it, with its own persistentDataPath.</summary>
static class Play {
	public static string NewFolder() {
		return Directory.CreateTempSubdirectory().FullName;
	}

	public static GameManager Start(string dataPath = null) {
		Host.Reset();
		Application.persistentDataPath = dataPath ?? NewFolder();
		GameManager gm = Scene.Build();
		Host.Settle();
		return gm;
	}

	public static void Tap(this GameManager gm, string line) {
		Scene.Tap(gm, line);
	}

	/// <summary>Taps, for each letter, a key that holds it and is not used yet.</summary>
	public static void Spell(this GameManager gm, string word) {
		foreach (char letter in word) {
			int key = Enumerable.Range(0, gm.Klava_roditel.childCount).First(i => {
				bukva b = gm.Klava_roditel.GetChild(i).GetComponent<bukva>();
				return b.textbukv.text == letter.ToString() && b.GetComponent<Animator>().state != "umen";
			});
			gm.Tap("key " + key);
		}
	}

	/// <summary>The answer with its last letter swapped for a key letter that is not in it.</summary>
	public static string Wrong(this GameManager gm) {
		char other = gm.klava.First(c => !gm.completeWord.Contains(c));
		return gm.completeWord.Substring(0, gm.completeWord.Length - 1) + other;
	}

	public static string Slots(this GameManager gm) {
		return string.Concat(gm.DisplayBukva.Select(d => d.GetComponent<bukva>().textbukv.text));
	}

	/// <summary>What the stand-ins print while the action runs.</summary>
	public static string Output(Action action) {
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
