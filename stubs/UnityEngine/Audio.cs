// Stands in for Unity's engine: audio sources, clips loaded from Resources, reverb zones and mixer groups.
using System;
using System.IO;
using System.Text;

namespace UnityEngine {

	public class AudioClip : Object {
		public int frequency;
		public int samples;
	}

	public enum AudioRolloffMode { Linear }

	public enum AudioReverbPreset { User }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		public int timeSamples;
		public float pitch = 1f;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public float spatialBlend;
		public float maxDistance = 500f;
		public float minDistance = 1f;
		public AudioRolloffMode rolloffMode;
		public float dopplerLevel = 1f;
		public float reverbZoneMix = 1f;
		public Audio.AudioMixerGroup outputAudioMixerGroup;

		public void Play() {
			timeSamples = 0;
			isPlaying = true;
		}

		internal void Advance() {
			if (isPlaying) {
				timeSamples += (int)(Time.deltaTime * clip.frequency * pitch);
				isPlaying = timeSamples < clip.samples;
				timeSamples = isPlaying ? timeSamples : 0;
			}
		}
	}

	public class AudioReverbZone : Behaviour {
		public AudioReverbPreset reverbPreset;
		public float minDistance;
		public float maxDistance;
		public int room;
		public float decayHFRatio;
		public float decayTime;
		public int reverb;
		public float reverbDelay;
		public int reflections;
		public float reflectionsDelay;
		public float diffusion;
		public float density;
	}

	public static class Resources {
		public static Object Load(string path) {
			// Unity's Resources.Load finds any asset kind in the build's Resources folders; this
			// stub reads only a .wav file under a Resources folder beside the program and returns
			// an AudioClip.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			if (!File.Exists(file)) {
				return null;
			}
			byte[] wave = File.ReadAllBytes(file);
			int chunk = 12;
			while (Encoding.ASCII.GetString(wave, chunk, 4) != "data") {
				chunk += 8 + BitConverter.ToInt32(wave, chunk + 4);
			}
			return new AudioClip { name = Path.GetFileName(path), frequency = BitConverter.ToInt32(wave, 24), samples = BitConverter.ToInt32(wave, chunk + 4) / BitConverter.ToInt16(wave, 32) };
		}
	}
}

namespace UnityEngine.Audio {

	public class AudioMixerGroup : Object {}
}
