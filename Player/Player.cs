/*
 * Runs game scripts on the stub engine from words: Build makes objects, components and field
 * values, Frame turns one input line into keys and axes and steps the scene, and Main runs 600
 * frames, or the count after a leading --frames, then prints each remaining object's state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Player {

	public static void Main(string[] args) {
		int frames = 600;
		if (args.Length > 1 && args[0] == "--frames") {
			frames = int.Parse(args[1]);
			args = args[2..];
		}
		Build(args);
		for (int i = 0; i < frames; i++) {
			Frame(Console.IsInputRedirected ? Console.ReadLine() : null);
		}
		foreach (GameObject o in Scene.objects) {
			Renderer renderer = o.GetComponent<Renderer>();
			AudioReverbZone reverbZone = o.GetComponent<AudioReverbZone>();
			Console.WriteLine(o.name + " position " + o.transform.position + " rotation " + o.transform.localRotation + " scale " + o.transform.localScale
				+ (renderer ? " color " + renderer.material.color : "") + (reverbZone ? " decayTime " + reverbZone.decayTime.ToString(CultureInfo.InvariantCulture) : ""));
		}
	}

	public static void Build(params string[] args) {
		Scene.Clear();
		GameObject gameObject = null;
		Component component = null;
		foreach (string arg in args) {
			string[] setting = arg.Split('=', 2);
			if (arg == ",") {
				gameObject = null;
			} else if (setting.Length == 2) {
				// A name=value word sets a public field of the component added last, so a
				// component name must come before it; GameObject and Transform fields get a new
				// prefab built from the value, other fields get the text converted with invariant
				// culture.
				FieldInfo field = component.GetType().GetField(setting[0]);
				field.SetValue(component, field.FieldType == typeof(GameObject) ? Prefab(setting[1])
					: field.FieldType == typeof(Transform) ? Prefab(setting[1]).transform
					: Convert.ChangeType(setting[1], field.FieldType, CultureInfo.InvariantCulture));
			} else {
				// A comma clears gameObject, so the next name starts a new object named after its
				// first component.
				gameObject ??= new GameObject(arg);
				component = gameObject.AddComponent(ComponentType(arg));
			}
		}
	}

	public static void Frame(string line) {
		List<string> keys = new List<string>();
		Dictionary<string, float> axes = new Dictionary<string, float>();
		foreach (string word in (line ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			string[] axis = word.Split('=');
			if (axis.Length == 2) {
				// Underscores stand for spaces, so 'Mouse_X=2' sets the axis 'Mouse X' to 2; any
				// word without '=' is a held key.
				axes[axis[0].Replace('_', ' ')] = float.Parse(axis[1], CultureInfo.InvariantCulture);
			} else {
				keys.Add(word);
			}
		}
		Input.SetFrame(keys, axes);
		Scene.Step();
	}

	static Type ComponentType(string name) => typeof(trigger).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name, true);

	static GameObject Prefab(string scripts) {
		GameObject prefab = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		Scene.objects.Remove(prefab);
		foreach (string script in scripts.Split('+')) {
			if (script != "Sphere") {
				prefab.AddComponent(ComponentType(script));
			}
		}
		return prefab;
	}
}
