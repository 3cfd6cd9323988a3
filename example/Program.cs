using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scene in code, sends Awake and Start, then runs frames for
/// the commands on standard input and prints what the GUI draws and where the objects are.
/// </summary>
public class Program
{
	public const float FrameTime = 0.05f;

	public readonly List<GameObject> Objects = new List<GameObject>();
	private GameObject _root;

	public static void Main()
	{
		Program host = new Program();
		host.Draw();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			host.Run(line);
	}

	/// <summary>
	/// Loads a fresh scene: MainBehaviour on the root, every other object below it.
	/// </summary>
	public Program()
	{
		GameObject.ClearScene();
		Application.quitRequested = false;
		Input.mouseButton0 = false;
		Input.keyDown = KeyCode.None;

		_root = new GameObject("Root");
		MainBehaviour main = _root.AddComponent<MainBehaviour>();
		Add("Camera", 0, 0, -10, 1).AddComponent<Camera>();

		GameObject fingerprint = Add("Fingerprint", 0, 0, 0, 3);
		fingerprint.AddComponent<Renderer>();
		fingerprint.AddComponent<SphereCollider>().radius = 1.5f;
		main._fingerprint = fingerprint;
		main._glow = Add("Glow", 0, 0, -0.1f, 3.5f);
		main._glow.AddComponent<Renderer>();
		main._glow.AddComponent<GlowBehaviour>();
		main._bar1 = AddBar("Bar up", -1.5f, 3);
		main._bar2 = AddBar("Bar down", 1.5f, -3);
		main._particleObject = Add("Particles", 0, 0, 0, 1);
		main._particleObject.AddComponent<ParticleEmitter>();

		main._particleObjectAnalize = Add("Particles analysis", -20, 0, 0, 1);
		main._particleObjectAnalize.AddComponent<ParticleEmitter>();
		for (int i = 0; i < 3; i++)
		{
			GameObject bar = Add("Measure bar " + (i + 1), -21.5f + 1.5f * i, -3, 0, 1);
			bar.transform.localScale = new Vector3(1, 3, 1);
			bar.AddComponent<Renderer>();
			bar.AddComponent<MeasureBar>();
		}
		GameObject line = Add("Sine line", -20, 3, 0, 0.2f);
		line.AddComponent<Renderer>();
		line.AddComponent<SinGraph>();

		main._skin = new GUISkin();
		main._header = new GUIStyle();
		main._guiBackground = new Texture();

		_root.BroadcastMessage("Awake");
		_root.BroadcastMessage("Start");
	}

	private GameObject Add(string name, float x, float y, float z, float scale)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = _root.transform;
		o.transform.position = new Vector3(x, y, z);
		o.transform.localScale = new Vector3(scale, scale, scale);
		Objects.Add(o);
		return o;
	}

	private GameObject AddBar(string name, float y, float moveDistance)
	{
		GameObject bar = Add(name, 0, y, -0.2f, 1);
		bar.transform.localScale = new Vector3(4, 0.1f, 1);
		bar.AddComponent<Renderer>();
		bar.AddComponent<MoveBarBehaviour>()._moveDistance = moveDistance;
		return bar;
	}

	/// <summary>
	/// Runs one command (touch X Y, release, escape, wait SECONDS) as at least one frame, stopping
	/// early when the program asks to quit, then draws.
	/// </summary>
	public void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		Console.WriteLine("> " + command);
		int frames = 1;
		KeyCode key = KeyCode.None;
		switch (words[0])
		{
			case "touch":
				Input.mouseButton0 = true;
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			case "release": Input.mouseButton0 = false; break;
			case "escape": key = KeyCode.Escape; break;
			case "wait": frames = Math.Max(1, (int)Math.Round(Number(words[1]) / FrameTime)); break;
			default: Console.WriteLine("unknown command"); return;
		}
		for (int i = 0; i < frames && !Application.quitRequested; i++)
		{
			Input.keyDown = i == 0 ? key : KeyCode.None;
			Frame();
		}
		Input.keyDown = KeyCode.None;
		if (Application.quitRequested)
			Console.WriteLine("quit");
		else
			Draw();
	}

	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	public void Frame()
	{
		Time.deltaTime = FrameTime;
		_root.BroadcastMessage("Update");
	}

	/// <summary>
	/// One GUI frame, then a line for each active object with a camera, renderer or emitter.
	/// </summary>
	public void Draw()
	{
		_root.BroadcastMessage("OnGUI");
		foreach (GameObject o in Objects)
		{
			Renderer renderer = o.GetComponent<Renderer>();
			ParticleEmitter emitter = o.GetComponent<ParticleEmitter>();
			if (!o.active || (renderer == null && emitter == null && o.GetComponent<Camera>() == null))
				continue;
			string line = o.name + " at " + o.transform.position + " scale " + o.transform.localScale;
			if (renderer != null)
				line += renderer.enabled ? " shown" : " hidden";
			if (renderer != null && renderer.material.HasProperty("_TintColor"))
				line += " tint alpha " + renderer.material.GetColor("_TintColor").a.ToString("F2", CultureInfo.InvariantCulture);
			if (emitter != null)
				line += emitter.emit ? " emitting" : " not emitting";
			Console.WriteLine(line);
		}
	}
}
