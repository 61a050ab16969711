/*
 * Plays the game scripts through Player.Build and Player.Frame with console output captured, then
 * checks layouts, input handling, audio lifetime and reverb sweeps against hand-computed values.
 * Tests share the static scene, input and console, so parallel runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {

	/// <summary>
	/// Building clears the scene first, so each call starts fresh; frames past the end of lines get
	/// null, meaning no keys or axes, and Console.SetOut sends all later log output into the
	/// returned writer.
	/// </summary>
	static StringWriter Play(int frames, string args, params string[] lines) {
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Player.Build(args.Split(' '));
		for (int i = 0; i < frames; i++) {
			Player.Frame(i < lines.Length ? lines[i] : null);
		}
		return log;
	}

	/// <summary>
	/// Matches a name prefix, so 'Sphere' also catches 'Sphere(Clone)', in scene order.
	/// </summary>
	static GameObject[] Named(string prefix) => Scene.objects.Where(o => o.name.StartsWith(prefix)).ToArray();

	static T Find<T>() => Scene.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

	static float Length(Vector3 v) => Mathf.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);

	static void Near(Vector3 expected, Vector3 actual, double tolerance = 1e-3) {
		Assert.Equal(expected.x, actual.x, tolerance);
		Assert.Equal(expected.y, actual.y, tolerance);
		Assert.Equal(expected.z, actual.z, tolerance);
	}

	static Vector3 Forward(GameObject o) => o.transform.localRotation * new Vector3(0f, 0f, 1f);

	[Fact]
	public void CircleCSMakesARing() {
		Play(1, "CircleCS prefab=Sphere numberOfObjects=8 radius=5 height=2");
		GameObject[] clones = Named("Sphere(Clone)");
		Assert.Equal(8, clones.Length);
		// Clone i sits at i times 45 degrees on a radius-5 circle at height 2, e.g. i = 2 gives
		// (0, 2, 5).
		for (int i = 0; i < 8; i++) {
			Near(new Vector3(Mathf.Cos(i * Mathf.PI / 4f) * 5f, 2f, Mathf.Sin(i * Mathf.PI / 4f) * 5f), clones[i].transform.position);
		}
	}

	[Fact]
	public void CircleCS_sphereMakesFourRings() {
		Play(1, "CircleCS_sphere prefab=Sphere");
		// Groups clones by rounded distance from the origin; rings with radii 12, 8, 4 and 2 must
		// appear in that order, each holding as many clones as its radius.
		var rings = Named("Sphere(Clone)").GroupBy(o => (int)MathF.Round(Length(o.transform.position))).ToDictionary(g => g.Key, g => g.Count());
		Assert.Equal(new[] { 12, 8, 4, 2 }, rings.Keys);
		Assert.All(rings, ring => Assert.Equal(ring.Key, ring.Value));
	}

	[Fact]
	public void SphereBuiltOfCirclesTurnsThreeClones() {
		Play(1, "SphereBuiltOfCircles circles=Sphere");
		GameObject[] clones = Named("Sphere(Clone)");
		Assert.All(clones, o => Near(new Vector3(0f, 10f, 0f), o.transform.position));
		// The three clones turn the x axis by 45, 90 and 135 degrees about z.
		Vector3[] turned = { new Vector3(0.7071f, 0.7071f, 0f), new Vector3(0f, 1f, 0f), new Vector3(-0.7071f, 0.7071f, 0f) };
		Assert.Equal(3, clones.Length);
		for (int i = 0; i < 3; i++) {
			Near(turned[i], clones[i].transform.localRotation * new Vector3(1f, 0f, 0f));
		}
	}

	[Fact]
	public void SphereCreateFibonacciPlacesPointsOnTheUnitSphere() {
		Play(1, "sphereCreateFibonacci sphere=Sphere nbrPoints=50");
		GameObject[] clones = Named("Sphere(Clone)");
		Assert.Equal(50, clones.Length);
		for (int i = 0; i < 50; i++) {
			Assert.Equal(1f, Length(clones[i].transform.position), 1e-3);
			// Heights step by 0.04 from -0.98, so clone 49 sits at 0.98.
			Assert.Equal(i * 0.04f - 0.98f, clones[i].transform.position.y, 1e-3);
		}
	}

	[Fact]
	public void SphereCreatePackingPlacesPolesAndRings() {
		Play(1, "sphereCreatePacking numberOfPoints=40");
		GameObject[] spheres = Named("Sphere");
		// The prefix also counts clones: 44 objects for 40 requested points, the first at the
		// south pole and the last at the north, all on radius 3.
		Assert.Equal(44, spheres.Length);
		Near(new Vector3(0f, -3f, 0f), spheres.First().transform.position);
		Near(new Vector3(0f, 3f, 0f), spheres.Last().transform.position);
		Assert.All(spheres, o => Assert.Equal(3f, Length(o.transform.position), 1e-3));
	}

	[Fact]
	public void SphereCreateSteppedLongitudeBuildsInnerSphereAndPoints() {
		Play(1, "sphereCreateSteppedLongitude numberOfPoints=20");
		Near(new Vector3(6f, 6f, 6f), Named("Inner Sphere").Single().transform.localScale);
		GameObject[] points = Scene.objects.Where(o => o.name == "Sphere").ToArray();
		Assert.Equal(20, points.Length);
		Assert.All(points, o => Assert.Equal(3f, Length(o.transform.position), 1e-3));
	}

	[Fact]
	public void BuilderOfSpheresBuildsThePieceAndAnswersKeys() {
		// Keys 'c', 'a' and 's' are held on frames 0, 2 and 60 only; every other frame gets null.
		string[] lines = new string[61];
		lines[0] = "c";
		lines[2] = "a";
		lines[60] = "s";
		string log = Play(131, "builderOfSpheres sphere=trigger", lines).ToString();
		builderOfSpheres builder = Find<builderOfSpheres>();
		GameObject[] outer = Named("childSphere-i-");
		GameObject[] inner = Named("childSphere-j-");
		Assert.Equal(10000, outer.Length);
		Assert.Equal(10000, inner.Length);
		Assert.All(outer, o => Assert.Equal(10f, Length(o.transform.position), 1e-3));
		Assert.All(inner, o => Assert.True(Length(o.transform.position) <= 10f));
		Assert.All(outer.Concat(inner), o => Assert.Same(builder.transform, o.transform.parent));
		// 131 frames at 1/60 second make about 2.18 seconds, and seconds must read 2.
		Assert.Equal(2, builder.seconds);
		Assert.Contains("soundCount: 0, soundCountLimit: 7", log);
		Assert.Contains("AudioSources in the sources array", log);
		Assert.Contains("S key pressed, ending piece now", log);
		Assert.DoesNotContain(" played ", log.Substring(log.IndexOf("S key pressed")));
	}

	[Fact]
	public void BuilderOfSpheresLetsBellsStartOnlyUpToTheLimitUntilThePieceEnds() {
		StringWriter log = Play(1, "builderOfSpheres sphere=Sphere endAfterSetTime=1");
		builderOfSpheres builder = Find<builderOfSpheres>();
		// Eight fake playing sources exceed the limit of 7 seen in the log, so canPlay goes false;
		// dropping to seven makes it true again.
		builder.playingSources.AddRange(Enumerable.Range(0, 8).Select(i => new AudioSource()));
		Player.Frame(null);
		Assert.False(builder.canPlay);
		builder.playingSources.RemoveAt(0);
		Player.Frame(null);
		Assert.True(builder.canPlay);
		builder.playingSources.Clear();
		// With no sources left, 70 frames pass the one second set by endAfterSetTime, after which
		// canPlay stays false.
		for (int i = 0; i < 70; i++) {
			Player.Frame(null);
		}
		Assert.Contains("Ending piece after 1 seconds.", log.ToString());
		Assert.False(builder.canPlay);
	}

	[Fact]
	public void TriggerTintsRingsAndTurnsOpaqueOnContact() {
		string[] flight = Enumerable.Repeat("Forward=1", 180).ToArray();
		// The comma ends the builder's object, so the ship is a separate object; Forward=1 for 180
		// frames at 0.5 units a second leaves it 1.5 units along x.
		string log = Play(180, "builderOfSpheres sphere=trigger , CharacterController spaceship", flight).ToString();
		GameObject[] spheres = Named("childSphere-");
		Assert.Matches("childSphere-.-\\d+ played low_bell_\\d_44_16", log);
		Assert.Matches("childSphere-.-\\d+ destroyed low_bell_\\d_44_16", log);
		Assert.All(spheres, o => Near(new Vector3(1.9f, 1.9f, 1.9f), o.transform.localScale));
		foreach (GameObject o in spheres) {
			Vector3 p = o.transform.position;
			// Green is a tenth of the largest absolute coordinate and blue lies that fraction of
			// the way from 0.5 to 1, e.g. a sphere at (-3, 10, 2) has g 1 and b 1.
			float largest = new[] { Math.Abs(p.x), Math.Abs(p.y), Math.Abs(p.z) }.Max() * 0.1f;
			Color color = o.GetComponent<Renderer>().material.color;
			Assert.Equal(1f, color.r, 1e-4);
			Assert.Equal(largest, color.g, 1e-4);
			Assert.Equal(0.5f + largest * 0.5f, color.b, 1e-4);
		}
		Vector3 ship = Find<CharacterController>().transform.position;
		Near(new Vector3(1.5f, 0f, 0f), ship);
		// Ship radius 0.5 plus sphere radius 0.95 (half of scale 1.9) means contact below 1.45;
		// spheres within 1.5 of the origin are left out, since those within 1.45 already touched
		// the ship at its start.
		GameObject[] entered = spheres.Where(o => Length(o.transform.position - ship) < 1.4f && Length(o.transform.position) > 1.5f).ToArray();
		Assert.NotEmpty(entered);
		Assert.All(entered, o => Assert.Equal(1f, o.GetComponent<Renderer>().material.color.a));
		Assert.Contains(spheres, o => o.GetComponent<Renderer>().material.color.a == 0.15f);
		builderOfSpheres builder = Find<builderOfSpheres>();
		Assert.Equal(builder.playingSources.Count, spheres.Count(o => o.GetComponent<AudioSource>() != null));
		AudioSource bell = builder.playingSources[0];
		// Rewinds the first bell at pitch 1 so the 32 frames below run it past its last sample and
		// it leaves playingSources.
		bell.pitch = 1f;
		bell.timeSamples = 0;
		for (int i = 0; i < 32; i++) {
			Player.Frame(null);
		}
		Assert.DoesNotContain(bell, builder.playingSources);
	}

	[Fact]
	public void WaveMemoryCubePlaysAClipAndGoesWhenItEnds() {
		Play(1, "wave_memory3a_cube");
		AudioSource source = Find<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.StartsWith("low_bell_", source.clip.name);
		Assert.Equal(22050, source.clip.samples);
		source.pitch = 1f;
		source.timeSamples = 0;
		// 70 frames at pitch 1 play the rewound 22050-sample clip through, after which no object
		// is left in the scene.
		for (int i = 0; i < 70; i++) {
			Player.Frame(null);
		}
		Assert.Empty(Scene.objects);
	}

	[Fact]
	public void MouseLookNewTurnsWithTheMouse() {
		Play(30, "MouseLookNew", Enumerable.Repeat("Mouse_X=2 Mouse_Y=1", 30).ToArray());
		Vector3 forward = Forward(Scene.objects[0]);
		Assert.True(forward.x < 0f);
		Assert.True(forward.y > 0f);
	}

	[Fact]
	public void MouseLookNewClampsAngles() {
		// Angles beyond a full turn wrap by 360 before clamping, so 370 gives 10, while 50 within
		// ±30 gives 30.
		Assert.Equal(10f, MouseLookNew.ClampAngle(370f, -360f, 360f));
		Assert.Equal(-10f, MouseLookNew.ClampAngle(-370f, -360f, 360f));
		Assert.Equal(30f, MouseLookNew.ClampAngle(50f, -30f, 30f));
		Assert.Equal(-30f, MouseLookNew.ClampAngle(-50f, -30f, 30f));
	}

	[Fact]
	public void SpaceshipFliesAlongItsAxesAndGlidesHome() {
		Play(0, "CharacterController spaceship");
		Transform ship = Scene.objects[0].transform;
		ship.localRotation = Quaternion.Euler(0f, 90f, 0f);
		foreach (string line in new[] { "Forward=1", "Horizontal=1", "Vertical=-1" }) {
			Player.Frame(line);
		}
		// Each of the three frames moves half a unit a second for 1/60 second along one of the
		// turned ship's axes.
		Near(new Vector3(-0.5f, 0.5f, -0.5f) * (1f / 60f), ship.position, 1e-6);
		Vector3 before = ship.position;
		Player.Frame("z");
		// The z key moves the ship 2/60 of the way home in one frame.
		Near(before * (1f - 2f / 60f), ship.position, 1e-6);
	}

	[Fact]
	public void SpaceshipHasThreeSpeeds() {
		Play(1, "CharacterController spaceship");
		Transform ship = Scene.objects[0].transform;
		// Speed in units a second: LeftAlt 1, no key 0.5, RightAlt 0.1, checked again while
		// RightAlt stays held and after it is released.
		foreach ((string line, float speed) in new[] { ("Forward=1 LeftAlt", 1f), ("Forward=1", 0.5f), ("Forward=1 RightAlt", 0.1f), ("Forward=1 RightAlt", 0.1f), ("Forward=1", 0.5f) }) {
			float x = ship.position.x;
			Player.Frame(line);
			Assert.Equal(speed / 60f, ship.position.x - x, 1e-6);
		}
	}

	[Fact]
	public void ReverbAnimatorSweepsDecayTimeAndTurnsBackAt17() {
		Play(1, "AudioReverbZone reverbAnimator");
		AudioReverbZone zone = Find<AudioReverbZone>();
		Assert.Equal(AudioReverbPreset.User, zone.reverbPreset);
		Assert.Equal(10000f, zone.minDistance);
		Assert.Equal(20000f, zone.maxDistance);
		Assert.Equal(0.12025f, zone.decayTime, 1e-5);
		float highest = 0f;
		// 68000 frames are about 1133 seconds; decay time must peak between 17 and 17.001 and end
		// at least 0.1 below that peak.
		for (int i = 0; i < 68000; i++) {
			Player.Frame(null);
			highest = Math.Max(highest, zone.decayTime);
		}
		Assert.InRange(highest, 17f, 17.001f);
		Assert.True(zone.decayTime < highest - 0.1f);
	}

	[Fact]
	public void RotatorTurnsADegreeASecond() {
		Play(60, "rotator");
		Near(Quaternion.Euler(1f, 1f, 1f) * new Vector3(0f, 0f, 1f), Forward(Scene.objects[0]));
	}

	[Fact]
	public void LookAtZeroFacesTheOrigin() {
		Play(60, "CharacterController spaceship lookAtZero", Enumerable.Repeat("Forward=1", 60).ToArray());
		GameObject ship = Scene.objects[0];
		Vector3 position = ship.transform.position;
		Near(position * (-1f / Length(position)), Forward(ship));
	}
}
