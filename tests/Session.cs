using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A player's session through the example host, with its own PlayerPrefs file.</summary>
public abstract class Session : IDisposable
{
	protected readonly StringWriter Screen = new StringWriter();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	readonly TextWriter console = Console.Out;

	protected Session()
	{
		Console.SetOut(Screen);
		PlayerPrefs.path = prefs;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	/// <summary>Starts the game, from a saved game where keys and values are given.</summary>
	protected void Start(params (string key, float value)[] saved)
	{
		foreach (var (key, value) in saved)
			if (key == "curexp")
				PlayerPrefs.SetFloat(key, value);
			else
				PlayerPrefs.SetInt(key, (int)value);
		PlayerPrefs.Save();
		Host.Start(prefs, Screen);
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Execute(command, Screen);
	}

	protected static GameObject Ui(string path) { return GameObject.Find("UI Root/" + path); }
	protected static float Bar(string path) { return Ui(path).GetComponent<UISlider>().value; }
	protected static string Text(string path) { return Ui(path).GetComponent<UILabel>().text; }
	protected static string Sprite(string path) { return Ui(path).GetComponent<UISprite>().spriteName; }
	protected static Transform Player { get { return GameObject.Find("Player").transform; } }
	protected bool Answers(string button) { return !Said(() => Do("tap " + button), button + " did not answer"); }

	protected bool Said(Action act, string line)
	{
		int from = Screen.ToString().Length;
		act();
		return Screen.ToString().Substring(from).Contains(line);
	}

	protected static bool Playing(string name, string clip) { return GameObject.Find(name).GetComponent<Animation>().IsPlaying(clip); }

	/// <summary>One frame of steering towards an object; true once it is within reach straight ahead.</summary>
	protected bool Approach(string name, float reach)
	{
		Vector3 f = Player.TransformDirection(Vector3.forward), to = GameObject.Find(name).transform.position - Player.position;
		float angle = MathF.Atan2(f.z * to.x - f.x * to.z, f.x * to.x + f.z * to.z) * 180f / MathF.PI;
		bool near = to.magnitude < reach, ahead = Math.Abs(angle) <= 4f;
		Do(!ahead ? "stick " + Math.Sign(angle) + " 0" : near ? "stick 0 0" : "stick 0 1", "frames 1");
		return near && ahead;
	}

	protected void WalkTo(string name, float reach)
	{
		for (int i = 0; i < 3000 && !Approach(name, reach); i++) { }
		Do("stick 0 0", "frames 1");
	}

	/// <summary>Walks up to an animal and bites it until it is dead.</summary>
	protected void Hunt(string animal)
	{
		for (int i = 0; i < 5000 && GameObject.Find(animal); i++)
			if (Approach(animal, 9f))
				Do("tap Bite_Btn");
		Do("stick 0 0", "frames 1");
	}

	/// <summary>Lets frames pass until the condition holds, at most the given number.</summary>
	protected void Until(Func<bool> done, int frames)
	{
		for (int i = 0; i < frames && !done(); i++)
			Do("frames 1");
	}
}
