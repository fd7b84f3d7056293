// The host's part: builds the scene that the scripts expect, setting what the inspector would set,
// then plays one frame per line of standard input and prints what a player would see after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Each entry becomes a hint object's name, such as "step1-1" or "step10". Build gives each one
	/// a disabled GUIText, and show lists the enabled ones.
	/// </summary>
	static readonly string[] hints = "1-1 1-2 1-3 2-1 2-2 3-1 3-2 4-1 4-2 5-1 5-2 6-1 6-2 6-3 7-1 7-2 7-3 7-4 7-5 8-1 8-2 8-3 9-1 9-2 9-3 10".Split(' ').Select(h => "step" + h).ToArray();

	public static void Main()
	{
		Build();
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Play(line));
	}

	/// <summary>
	/// Host.Frame calls Start and Update in the order components were added, so the Main Camera's
	/// scripts run before the Control System's each frame.
	/// </summary>
	public static void Build()
	{
		// Clears objects, behaviours, coroutines and the clock, so Build can be called again for a
		// fresh game, as each test does.
		Host.Reset();
		// At the screen's centre, Camera.ScreenPointToRay points straight along the camera's
		// forward axis.
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		var control = new GameObject("Control System");
		var panel = new GameObject("GUI 3D Panel");

		// The first-person view
		var main = new GameObject("Main Camera");
		main.transform.position = new Vector3(0, 1, 0);
		main.AddComponent<Camera>().fieldOfView = 60;
		var focus = main.AddComponent<DepthOfFieldEffect>();
		focus.focalDistance = 10;
		focus.focalRange = 15;
		main.AddComponent<GlowEffect>();
		main.AddComponent<MouseLook>();
		main.AddComponent<TakePicture>().Gui3DPanel = panel;
		main.AddComponent<CameraModeSwitcher>();
		var exposure = main.AddComponent<ExposureController>();
		exposure.controlSystem = control;
		exposure.cam = main;
		var zoom = main.AddComponent<FieldOfViewController>();
		zoom.Lens = main;
		zoom.FOVLowerLimit = 10;
		zoom.FOVUpperLimit = 90;
		main.AddComponent<FocalDistanceController>().Lens = main;
		main.AddComponent<FocalRangeController>().Lens = main;

		// Its own depth of field, so autofocus and the focus done by hand do not overwrite each other
		var autofocus = new GameObject("Autofocus");
		autofocus.transform.position = new Vector3(0, 1, 0);
		autofocus.AddComponent<DepthOfFieldEffect>();
		autofocus.AddComponent<AutoFocus>().mainCam = main;

		var orbit = new GameObject("Orbit Camera");
		orbit.AddComponent<Camera>();
		var flash = new GameObject("Flash").AddComponent<Light>();
		flash.intensity = 0;
		flash.gameObject.AddComponent<LightFlash>().parentLight = flash;
		var sun = new GameObject("Sun").AddComponent<Light>();
		var player = new GameObject("Player");
		player.AddComponent<PlatformCharacterController>();
		player.AddComponent<NormalCharacterMotor>();
		new GameObject("TempTerrain").AddComponent<Terrain>();
		var rock = new GameObject("Rock");
		// The centre ray from (0,1,0) runs along z and meets this sphere of radius 1 at distance
		// 20 - 1 = 19.
		rock.transform.position = new Vector3(0, 1, 20);
		rock.AddComponent<SphereCollider>().radius = 1;

		// Lighting.Start keeps the sun's intensity of 1 as its standard, so one stop up gives 1 ×
		// 1.1 = 1.1 and one stop down gives 0.91.
		control.AddComponent<Lighting>().lights = new[] { sun };
		var switcher = control.AddComponent<CameraSwitcher>();
		switcher.camera1 = orbit;
		switcher.camera2 = main;
		switcher.MainChar = player;
		switcher.controlSystem = control;
		control.AddComponent<Tutorial>();
		// GUI3D sets the texture on Component.renderer, so the Renderer must be on the panel's own
		// object.
		panel.AddComponent<Renderer>();
		panel.AddComponent<GUI3D>().cam = main;
		foreach (var hint in hints)
			new GameObject(hint).AddComponent<GUIText>().enabled = false;
	}

	// One frame: names held, "axis=value", "pointer=x y", "wait=seconds", separated by commas.
	public static string Play(string line)
	{
		var held = new List<string>();
		var axes = new Dictionary<string, float>();
		var length = 1 / 50f;
		// Empty items are dropped, so an empty line is one frame with nothing held.
		foreach (var item in line.Split(',').Select(i => i.Trim()).Where(i => i != "")) {
			var pair = item.Split('=');
			// An item without "=" is a held name, such as "Shutter" or "mouse 1". "pointer=600
			// 470" sets screen pixels x 600 and y 470. Any other pair is an axis, such as "Camera
			// Value=-1".
			if (pair.Length == 1)
				held.Add(item);
			else if (pair[0] == "wait")
				length = number(pair[1]);
			else if (pair[0] == "pointer")
				Input.mousePosition = new Vector3(number(pair[1].Split(' ')[0]), number(pair[1].Split(' ')[1]), 0);
			else
				axes[pair[0]] = number(pair[1]);
		}
		// Advances the clock by length and runs Start, Update and any due coroutines, so show sees
		// the state after the whole frame.
		Host.Frame(held, axes, length);
		return show();
	}

	/// <summary>
	/// GameObject.Find returns null for a missing or inactive object, so this throws in that case.
	/// </summary>
	public static T Find<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	static float number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static string show()
	{
		var modes = Find<CameraModeSwitcher>("Main Camera");
		// Reads public members such as exposureMode by name. The first that is true names the
		// mode, and none gives "none".
		var mode = new[] { "exposure", "focalRange", "focalLength", "focalDistance" }.FirstOrDefault(m => Equals(RuntimeServices.GetProperty(modes, m + "Mode"), true)) ?? "none";
		var focus = Find<DepthOfFieldEffect>("Main Camera");
		var autofocus = Find<DepthOfFieldEffect>("Autofocus");
		var look = Find<MouseLook>("Main Camera");
		// This check comes first because Find<GUIText> would throw on an inactive hint object.
		var shown = hints.Where(h => GameObject.Find(h) != null && Find<GUIText>(h).enabled);
		// The view is first-person while the Main Camera is enabled, else orbit while the Orbit
		// Camera is, else none.
		return $"mode {mode} | view {(Find<Camera>("Main Camera").enabled ? "first-person" : Find<Camera>("Orbit Camera").enabled ? "orbit" : "none")}"
			+ $" | fov {text(Find<Camera>("Main Camera").fieldOfView)} | focus {text(focus.focalDistance)} range {text(focus.focalRange)}"
			+ $" | autofocus {text(autofocus.focalDistance)} range {text(autofocus.focalRange)}"
			+ $" | light {Find<Lighting>("Control System").globalLevel} sun {text(Find<Light>("Sun").intensity)} | glow {Find<GlowEffect>("Main Camera").blurIterations}"
			+ $" | flash {text(Find<Light>("Flash").intensity)} | film {Find<TakePicture>("Main Camera").filmLeft}"
			+ $" | look {text(look.sensitivityX)} {(look.enabled ? "on" : "off")} | walk {Find<PlatformCharacterController>("Player").defaultIsWalk}"
			+ $" | turn {text(Find<NormalCharacterMotor>("Player").maxRotationSpeed)} | terrain {Find<Terrain>("TempTerrain").lighting}"
			+ $" | full screen {Screen.fullScreen} | step {Find<Tutorial>("Control System").step} | hints {string.Join(" ", shown)}"
			+ $" | picture {(Find<Renderer>("GUI 3D Panel").material.mainTexture != null ? "yes" : "no")}";
	}

	/// <summary>
	/// At most two decimals, with trailing zeros dropped: 9.0909 gives "9.09" and 15 gives "15".
	/// </summary>
	static string text(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);
}
