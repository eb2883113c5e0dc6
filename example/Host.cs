// The example host's commands: what a player does (stick, buttons, keys, letting frames pass) and
// what the player sees (show). Buttons answer as NGUI's do: only while active with their box on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Start(string playerPrefsFile, TextWriter output)
	{
		PlayerPrefs.path = playerPrefsFile;
		Engine.Start(Scenes.Loading, Scenes.Game);
		while (Engine.Scene == 0 && !Engine.Quitted)
		{
			Engine.Frame();
			string percent = GameObject.Find("UI Root/Percentage")?.GetComponent<UILabel>().text;
			if (percent != null && percent.EndsWith("0%"))
				output.WriteLine("loading " + percent);
		}
		Engine.Frame();
		output.WriteLine("the game opens");
	}

	public static void Execute(string line, TextWriter output)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
			case "frames":
				for (int i = int.Parse(w[1]); i > 0 && !Engine.Quitted; i--)
					Engine.Frame();
				break;
			case "stick":
				Any("Move_Turn_Joystick").GetComponent<EasyJoystick>().axis = new Vector2(Number(w[1]), Number(w[2]));
				break;
			case "tap":
			case "press":
			case "release":
				Touch(w[0], w[1], output);
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(w[1]));
				break;
			case "show":
				Show(output);
				break;
			case "":
				break;
			default:
				throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			output.WriteLine("commands: frames N | stick X Y | tap|press|release BUTTON | key Escape|Home | show");
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Any(string name) { return Engine.Objects.First(o => o.name == name); }

	static void Touch(string how, string button, TextWriter output)
	{
		Transform t = GameObject.Find("UI Root").transform.Find(button);
		BoxCollider box = t?.GetComponent<BoxCollider>();
		if (!box || !box.enabled || !t.gameObject.activeInHierarchy)
		{
			output.WriteLine(button + " did not answer");
			return;
		}
		var player = Any("Player").GetComponent<InteractionManger>();
		var settings = Any("SettingPlane").GetComponent<SettingControl>();
		Action click = button switch
		{
			"Bite_Btn" => player.NormalBite,
			"VenomBite_Btn" => player.VenomBite,
			"SpeedCtrl_Btn" => player.ChangeSpeed,
			"Drink" => player.Drink_Water,
			"FindLover" => player.Find_Lover,
			"AtrriPlane/Setting" => GameManager.instance.OnSettingOpen,
			"Pause" => GameManager.instance.OnPausePress,
			"Gift" => GameManager.instance.OnGiftPress,
			"SettingPlane/tab1" => settings.SetDefault,
			"SettingPlane/tab2" => settings.SetTab2,
			"SettingPlane/tab3" => settings.SetTab3,
			"SettingPlane/tab4" => settings.SetTab4,
			"AchievementInfo" => settings.OnInfoClick,
			_ => null,
		};
		try
		{
			if (button == "Eat" && how != "release")
				player.Eat_Dead();
			if (how == "tap")
				click?.Invoke();
			if (button == "Eat" && how != "press")
				player.Eat_DeadRelease();
		}
		catch (Exception e)
		{
			output.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}

	/// <summary>Each active widget under UI Root, then each other active top-level object.</summary>
	public static void Show(TextWriter output)
	{
		GameObject root = GameObject.Find("UI Root");
		if (root)
			Widgets(root.transform, "", output);
		foreach (GameObject o in Engine.Objects.Where(o => o.transform.parent is null && o.activeInHierarchy && o != root).ToList())
		{
			string line = o.name + " " + o.transform.position;
			Animation animation = o.GetComponent<Animation>();
			AnimationState clip = animation?.Cast<AnimationState>().FirstOrDefault(c => animation.IsPlaying(c.name));
			if (clip != null)
				line += " playing " + clip.name;
			AnimalStatus status = o.GetComponent<AnimalStatus>();
			if (status)
				line += " hp " + status.hp;
			Renderer renderer = o.GetComponent<Renderer>();
			if (renderer)
				line += " queue " + renderer.sharedMaterial.renderQueue;
			output.WriteLine(line);
		}
	}

	static void Widgets(Transform parent, string path, TextWriter output)
	{
		foreach (Transform t in parent)
		{
			if (!t.gameObject.activeSelf)
				continue;
			var seen = new List<string>();
			UILabel label = t.GetComponent<UILabel>();
			UISlider slider = t.GetComponent<UISlider>();
			UISprite sprite = t.GetComponent<UISprite>();
			if (label)
				seen.Add("'" + label.text + "'");
			if (slider)
				seen.Add("value " + Show(slider.value));
			if (sprite && sprite.enabled)
			{
				if (sprite.spriteName != null)
					seen.Add("sprite " + sprite.spriteName);
				if (sprite.alpha != 1f)
					seen.Add("alpha " + Show(sprite.alpha));
				if (sprite.fillAmount != 1f)
					seen.Add("fill " + Show(sprite.fillAmount));
				if (sprite.color.r != 1f)
					seen.Add("colour " + Show(sprite.color.r));
			}
			if (label || slider || (sprite && sprite.enabled))
				output.WriteLine(path + t.name + (seen.Count > 0 ? ": " + string.Join(", ", seen) : ""));
			Widgets(t, path + t.name + "/", output);
		}
	}

	static string Show(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }
}
