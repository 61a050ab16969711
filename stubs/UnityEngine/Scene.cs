// Stands in for Unity's engine: the scene, its frame loop, coroutines, time, input, logging and random numbers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Scene {
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyed = new List<Object>();
		internal static double time;

		static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

		public static void Clear() {
			objects.Clear();
			coroutines.Clear();
			destroyed.Clear();
		}

		public static void Step() {
			for (int i = 0; i < objects.Count; i++) {
				for (int j = 0; j < objects[i].components.Count; j++) {
					if (objects[i].components[j] is MonoBehaviour script && script.update == null) {
						script.Begin();
					}
				}
			}
			foreach (MonoBehaviour script in All<MonoBehaviour>()) {
				script.update?.Invoke();
			}
			time += Time.deltaTime;
			foreach (Coroutine routine in coroutines.ToArray()) {
				if (time >= routine.resume && coroutines.Contains(routine)) {
					routine.Next();
				}
			}
			foreach (AudioSource source in All<AudioSource>()) {
				source.Advance();
			}
			foreach (Object obj in destroyed) {
				obj.destroyed = true;
				if (obj is GameObject gameObject) {
					objects.Remove(gameObject);
				} else if (obj is Component component) {
					component.gameObject.components.Remove(component);
				}
			}
			destroyed.Clear();
		}
	}

	class Coroutine {
		public MonoBehaviour owner;
		public string name;
		public IEnumerator steps;
		public double resume;

		public void Next() {
			if (!steps.MoveNext()) {
				Scene.coroutines.Remove(this);
			} else {
				resume = Scene.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0f);
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at one sixtieth of a second, while Unity measures each frame's real duration.
		/// </summary>
		public static float deltaTime = 1f / 60f;
	}

	public enum KeyCode { Z, LeftAlt, RightAlt }

	public static class Input {
		static HashSet<string> held = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		static HashSet<string> wasHeld = held;
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void SetFrame(IEnumerable<string> keys, Dictionary<string, float> axisValues) {
			wasHeld = held;
			held = new HashSet<string>(keys, StringComparer.OrdinalIgnoreCase);
			axes = axisValues;
		}

		/// <summary>
		/// An axis not given this frame reads 0 here, whereas Unity throws for an axis name not set
		/// up in its input manager.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(string name) => held.Contains(name) && !wasHeld.Contains(name);
		public static bool GetKeyUp(string name) => wasHeld.Contains(name) && !held.Contains(name);
		public static bool GetKey(KeyCode key) => GetKey(key.ToString());
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());
		public static bool GetKeyUp(KeyCode key) => GetKeyUp(key.ToString());
	}

	public static class Debug {
		/// <summary>
		/// Writes to standard output, where Unity writes to its own console and log.
		/// </summary>
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random {
		static System.Random numbers = new System.Random();

		public static int Range(int minInclusive, int maxExclusive) => numbers.Next(minInclusive, maxExclusive);

		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * numbers.Next(0x1000001) / 0x1000000;

		public static Vector3 insideUnitSphere {
			get {
				Vector3 point;
				do {
					point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				} while (point.magnitude > 1f);
				return point;
			}
		}

		public static Vector3 onUnitSphere {
			get {
				Vector3 point;
				do {
					point = insideUnitSphere;
				} while (point.magnitude == 0f);
				return point * (1f / point.magnitude);
			}
		}
	}
}
