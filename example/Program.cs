// The start plays Unity's part and no more: it builds the scene and turns typed actions into events.
using System;
using System.Linq;
using Core.Utils;
using HoopSmashServerObject;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.Object;

/// <summary>
/// References returned by Load, so that Act and the tests can read the camera, hoop colour, combo
/// text, tutorial steps and effect without searching the scene.
/// </summary>
public record Scene(Camera Camera, MeshRenderer Mesh, Text ComboText, GameObject Ftue, GameObject[] Steps, GameObject Effect);

public static class Program
{
	public static void Main(string[] args)
	{
		// With two arguments, they are the width and height; with fewer, the screen is 1080 by
		// 1920. A non-numeric argument makes int.Parse throw.
		Scene s = args.Length > 1 ? Load(int.Parse(args[0]), int.Parse(args[1])) : Load(1080, 1920);
		// This first frame runs Start on the woken scripts, including LevelManager's level
		// request, before the level count is printed.
		Engine.RunFrame(0.1f);
		Console.WriteLine($"ready: {MonoSingleton<LevelManager>.Instance.Levels.Count} levels loaded, camera size {s.Camera.orthographicSize}");
		// Reads actions until input ends and prints one status line per action.
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Act(s, line));
	}

	/// <summary>Plays one typed action and its frames; gives the status line.</summary>
	public static string Act(Scene s, string line)
	{
		// The appended space guarantees a w[1], empty for one-word lines: "ring" splits into
		// "ring" and "", so it awards points, and a bare "level" passes an empty string.
		string[] w = (line + " ").Split(' ');
		int frames = 1;
		switch (w[0])
		{
			case "start": GameEvents.GameStarted?.Invoke(); break;
			case "smash": GameEvents.SmashStarted?.Invoke(); break;
			// The ring passed is the spawner's current first one; RingSpawner removes it in its
			// own handler, so the next "ring" gets the following ring.
			case "ring": GameEvents.RingSmashed?.Invoke(FindObjectOfType<RingSpawner>().GetTopRing(), w[1] != "nopoints"); break;
			case "end": GameEvents.SmashEnded?.Invoke(); break;
			case "gameover": GameEvents.GameOver?.Invoke(); break;
			case "restart": GameEvents.Restart?.Invoke(true); break;
			case "tutorialdone": GameEvents.FTUEComplete?.Invoke(); break;
			// Presses the first Button on an active object by calling its delegate directly.
			case "shield": FindObjectOfType<Button>().onClick(); break;
			case "level": FindObjectOfType<InputField>().onEndEdit(w[1]); break;
			// "wait N" adds N frames to the one frame every action runs; a non-numeric N falls to
			// the default, which runs no frame.
			case "wait" when int.TryParse(w[1], out int more): frames += more; break;
			default: return "actions: start, smash, ring [nopoints], end, gameover, restart, tutorialdone, shield, level N, wait N";
		}
		// Each frame advances the clock by 0.1 seconds, so "wait 9" runs ten frames and adds one
		// second.
		for (int i = 0; i < frames; i++) Engine.RunFrame(0.1f);
		// The popup shows "hidden" when no active Animator exists or none is playing. The tutorial
		// shows the 1-based index of the first active step, or 0 when none is active.
		return $"score {ScoreManager.Instance.Score} | combo {s.ComboText.text} {FindObjectOfType<Animator>()?.playing ?? "hidden"}"
			+ $" | camera y {s.Camera.transform.position.y:F2} | ring clock {RingTimer.Instance.CurrentTime:F1}"
			+ $" | tutorial {(s.Ftue.activeSelf ? Array.FindIndex(s.Steps, o => o.activeSelf) + 1 : "none")} | shield {FindObjectOfType<Button>().GetComponent<Text>().text}"
			+ $" | saved level {PlayerPrefs.GetInt(LevelManager.LAST_LEVEL_KEY)} | levels {MonoSingleton<LevelManager>.Instance.Levels.Count}"
			+ $" | effect {s.Effect != null} | colour {s.Mesh.materials[0].GetColor("_Color")}";
	}

	public static Scene Load(int width, int height)
	{
		(Screen.width, Screen.height) = (width, height);
		// Ten rings, 2 units apart downward at y 0, -2, down to -18; list order makes y 0 the top
		// ring.
		var rings = Enumerable.Range(0, 10).Select(i => Add<Ring>(new("Ring") { transform = { position = new(0f, -2f * i, 0f) } })).ToList();
		Camera camera = Add<Camera>(new("Camera") { transform = { position = new(0f, 1f, -10f) } });
		camera.orthographicSize = 3f;
		// The inner Add runs first, so the RingSpawner is awake with its rings before the
		// CameraTracker receives it.
		Add<CameraTracker>(camera.gameObject, "m_spawner", Add<RingSpawner>(new("Rings"), "m_rings", rings));
		Add<PaletteManager>(new("Palette"), "m_palette", new[] { Color.black, new Color(1f, 0.4f, 0f), Color.white });
		MeshRenderer mesh = Add<MeshRenderer>(new("Hoop"));
		mesh.materials = new[] { new Material(), new Material() };
		// The Ring location is palette index 1, the orange set above; the tests expect the hoop's
		// materials to carry that colour.
		var tint = new ColourController.ColourData { m_shaderProp = "_Color", m_location = PaletteManager.ColourLocation.Ring };
		Add<ColourController>(mesh.gameObject, "m_colourData", new System.Collections.Generic.List<ColourController.ColourData> { tint });
		var popup = new GameObject("ComboPopup");
		popup.AddComponent<Animator>();
		Text comboText = Add<Text>(new("ComboText"));
		// The Animator sits on the same popup object as the UIAnimator, because PlayAnimation
		// looks it up on its own object.
		Add<ComboUI>(new("Combo"), "m_comboObject", popup.AddComponent<UI.UIAnimator>(), "m_comboText", comboText);
		GameObject[] steps = { new("Step1"), new("Step2"), new("Step3") };
		Array.ForEach(steps, o => o.SetActive(false));
		var ftue = Add<FTUE>(new("FTUE"), "m_tuts", steps).gameObject;
		Add<HoopSmashDebug>(new("Debug"), "m_debugPage", new GameObject("Page"), "m_pageHolder", new GameObject("Pages"));
		// Three Level objects among the five; the tests expect the level count to be 3.
		// ResetServer also empties the search cache.
		Kanga.ResetServer(new Level(), new Level(), new Level(), new KangaObjects.LevelOrder(), new LevelChunk());
		Add<LevelManager>(new("Levels"));
		// The tests expect this object to be gone once its one-second waitTime has passed.
		var effect = Add<KillMe>(new("Effect"), "waitTime", 1f).gameObject;
		return new Scene(camera, mesh, comboText, ftue, steps, effect);
	}

	/// <summary>Adds a T whose fields (name, value pairs) are set before it wakes.</summary>
	static T Add<T>(GameObject obj, params object[] fields) where T : Component
	{
		// Deactivating first delays Awake, because a component added to an inactive object is not
		// woken; SetActive(true) then wakes it with its fields already set.
		obj.SetActive(false);
		T component = obj.AddComponent<T>();
		// Fields come as name, value pairs, so an odd count throws on the last name.
		for (int i = 0; i < fields.Length; i += 2) Engine.SetField(component, (string)fields[i], fields[i + 1]);
		obj.SetActive(true);
		return component;
	}
}
