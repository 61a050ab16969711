/*
 * Gives this object one randomly chosen mono bell clip and destroys the object once that clip has
 * played through. Start adds and configures the AudioSource and picks among 17 clips loaded from
 * Resources. Update starts playback once and then watches for the end of the clip.
 */
using UnityEngine;

public class wave_memory3a_cube : MonoBehaviour {

	AudioClip[] sounds = new AudioClip[17];
	AudioSource m_audio;
	bool played;
	AudioClip bell1;
	AudioClip bell2;
	AudioClip bell3;
	AudioClip bell4;
	AudioClip bell5;
	AudioClip bell6;
	AudioClip bell7;
	AudioClip bell8;
	AudioClip bell9;
	AudioClip bell10;
	AudioClip bell11;
	AudioClip bell12;
	AudioClip bell13;
	AudioClip bell14;
	AudioClip bell15;
	AudioClip bell16;
	AudioClip bell17;

	void Start () {

		// The source is created in Start so that Update can rely on m_audio existing from the
		// first frame.
		m_audio = gameObject.AddComponent<AudioSource>();

        //SOUNDS
        bell1 = (AudioClip)Resources.Load("sounds/mono/low_bell_1_44_16_mono1"); 
		bell2 = (AudioClip)Resources.Load("sounds/mono/low_bell_1_44_16_mono2"); 
		bell3 = (AudioClip)Resources.Load("sounds/mono/low_bell_1_44_16_reversed_mono1"); 
		bell4 = (AudioClip)Resources.Load("sounds/mono/low_bell_1_44_16_reversed_mono2"); 
        bell5 = (AudioClip)Resources.Load("sounds/mono/low_bell_2_44_16_mono1"); 
        bell6 = (AudioClip)Resources.Load("sounds/mono/low_bell_2_44_16_mono2"); 
		bell7 = (AudioClip)Resources.Load("sounds/mono/low_bell_2_44_16_reversed_mono"); 
        bell8 = (AudioClip)Resources.Load("sounds/mono/low_bell_3_44_16_mono1"); 
        bell9 = (AudioClip)Resources.Load("sounds/mono/low_bell_3_44_16_mono2"); 
		bell10 = (AudioClip)Resources.Load("sounds/mono/low_bell_3_44_16_reversed_mono"); 
        bell11 = (AudioClip)Resources.Load("sounds/mono/low_bell_4_44_16_mono1"); 
        bell12 = (AudioClip)Resources.Load("sounds/mono/low_bell_4_44_16_mono2"); 
		bell13 = (AudioClip)Resources.Load("sounds/mono/low_bell_4_44_16_reversed_mono1"); 
		bell14 = (AudioClip)Resources.Load("sounds/mono/low_bell_4_44_16_reversed_mono2"); 
		bell15 = (AudioClip)Resources.Load("sounds/mono/low_bell_5_44_16_mono1"); 
		bell16 = (AudioClip)Resources.Load("sounds/mono/low_bell_5_44_16_mono2");
		bell17 = (AudioClip)Resources.Load("sounds/mono/low_bell_5_44_16_reversed_mono"); 

		// Uses the same 3D setup as the trigger spheres, but louder at 0.15 to 0.3 and with no
		// mixer group assigned.
		m_audio.pitch = UnityEngine.Random.Range (0.5f, 2f);
		m_audio.loop = false;
		m_audio.playOnAwake = false;
		m_audio.spatialBlend = 1;   
		m_audio.maxDistance = 1500;
		m_audio.minDistance = 5;
		m_audio.rolloffMode = AudioRolloffMode.Linear;
		m_audio.dopplerLevel = 0;
		m_audio.volume = UnityEngine.Random.Range (0.15f, 0.3f);
		m_audio.reverbZoneMix = 1f;
		
		sounds[0] = bell1;
		sounds[1] = bell2;
		sounds[2] = bell3;
		sounds[3] = bell4;
		sounds[4] = bell5;
		sounds[5] = bell6;
		sounds[6] = bell7;
		sounds[7] = bell8;
		sounds[8] = bell9;
		sounds[9] = bell10;
		sounds[10] = bell11;
		sounds[11] = bell12;
		sounds[12] = bell13;
		sounds[13] = bell14;
		sounds[14] = bell15;
		sounds[15] = bell16;
		sounds[16] = bell17;
		// Integer Random.Range excludes 17, so each of the 17 clips has an equal chance.
		m_audio.clip = sounds [UnityEngine.Random.Range (0, sounds.Length)];

	}
	
	void Update () {
	
		// The played flag keeps this one-shot: once the clip ends, isPlaying is false again, but
		// Play is not repeated.
		if (!m_audio.isPlaying && !played){
			m_audio.Play ();
			played = true;
		}
		// The object is destroyed at 99.5% of the clip's samples or when playback stops; for a
		// 44,100-sample clip, that happens from sample 43,879. This removes the whole object, not
		// just the AudioSource.
		if (!m_audio.isPlaying || m_audio.timeSamples >= (int)((m_audio.clip.samples)*99.5f/100)) {
			Destroy(gameObject);
		}

	}
}
