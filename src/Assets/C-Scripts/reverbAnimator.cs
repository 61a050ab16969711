/*
 * Drives the reverb zone on the same object with user-defined values. Start switches the zone to
 * the User preset and widens its range. Update rewrites every property each frame, and only decay
 * time changes, sweeping up and down.
 */
using UnityEngine;

public class reverbAnimator : MonoBehaviour {

	public AudioReverbZone reverbZone;
	int incRoom = 1;
	int rzRoom;
	float incDecayHFRatio = 0.001f;
	float rzDecayHFRatio = 0.12f;
	float incDecayTime = 0.00025f;
	float rzDecayTime = 0.12f;
	int incReverb = 1;
	int rzReverb;
	float incReverbDelay = 0.0001f;
	float rzReverbDelay = 0.001f;
	int incReflections = 1;
	int rzReflections;
	float incReflectionsDelay;
	float rzReflectionsDelay = 0.1f;
	float incDiffusion = 0.01f;
	float rzDiffusion = 0.1f;
	float incDensity = 0.05f;
	float rzDensity = 50f;

	void Start () {

		reverbZone = GetComponent<AudioReverbZone>();

		reverbZone.enabled = true;
		// The User preset lets the per-property values written in Update take effect.
		reverbZone.reverbPreset = AudioReverbPreset.User;
		reverbZone.minDistance = 10000;

		reverbZone. maxDistance = 20000;
	}
	
	void Update () {

		reverbZone.room = rzRoom;
		reverbZone.decayHFRatio = rzDecayHFRatio;

		// The step is per frame, not per second. Going from 0.12 to 17 takes 67,520 frames, about
		// 19 minutes at 60 fps; then the sign flips and decay time descends to just below 0.11.
		rzDecayTime += incDecayTime;
		if (rzDecayTime <= 0.11f) {
			incDecayTime *= -1;
		}
		if (rzDecayTime >= 17f) {
			incDecayTime *= -1;
		}
		reverbZone.decayTime = rzDecayTime;

		reverbZone.reverb = rzReverb;
		reverbZone.reverbDelay = rzReverbDelay;
		reverbZone.reflections = rzReflections;
		reverbZone.reflectionsDelay = rzReflectionsDelay;

		reverbZone.diffusion = rzDiffusion;
		reverbZone.density = rzDensity;
	}
}
