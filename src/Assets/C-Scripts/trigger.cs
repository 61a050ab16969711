/*
 * Colors a sphere by its position and occasionally plays a random bell clip on it, reporting to
 * the builderOfSpheres on its parent. Start tints the sphere translucent and enlarges it. Update
 * either retires a finishing AudioSource and removes it from the parent's playingSources, or, when
 * there is no source, starts one at a 1-in-20,000 chance per frame while the parent's canPlay is
 * true. playSound creates the source, registers it and makes the sphere opaque; any trigger
 * contact also makes it opaque.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;

public class trigger : MonoBehaviour
{
    public AudioMixerGroup mixer;
    public AudioSource m_audio;
	AudioClip[] sounds = new AudioClip[10];
	public AudioClip bell1;
	public AudioClip bell2;
	public AudioClip bell3;
	public AudioClip bell4;
	public AudioClip bell5;
	public AudioClip bell6;
	public AudioClip bell7;
	public AudioClip bell8;
	public AudioClip bell9;
	public AudioClip bell10;
    Color baseColor = new Color(1f, 0f, 0.5f, 0.15f);
    Color thisColor;
    Color myColor;
    float newRed;
    float newGreen;
    float newBlue;
    Vector3 myPos;
    float dist;
    float xPos;
    float yPos;
    float zPos;
    Vector3 myScale = new Vector3(1f, 1f, 1f);
    builderOfSpheres myParentScript = new builderOfSpheres();

    void Start()
    {

        // The parent must carry builderOfSpheres; this replaces the instance created in the field
        // initializer.
        myParentScript = transform.parent.GetComponent<builderOfSpheres>();


        myPos = transform.position;
        // The absolute coordinates, scaled by 0.1, drive the tint.
        xPos = myPos.x * 0.1f;
        if (xPos < 0) {
            xPos = xPos * -1;
        }
        yPos = myPos.y * 0.1f;
        if (yPos < 0) {
            yPos = yPos * -1;
        }
        zPos = myPos.z * 0.1f;
        if (zPos < 0) {
            zPos = zPos * -1;
        }
        newRed = baseColor.r;
        // The largest axis value sets green to base + value and blue to base + half the value. At
        // (4, -8, 2) the y axis wins, giving green 0.8 and blue 0.9. Ties for largest fall to the
        // z branch, so (5, 5, 1) uses 0.1.
        if (xPos > yPos && xPos > zPos) {
            newBlue = baseColor.b + (xPos * 0.5f);
            newGreen = baseColor.g + (xPos);
        }
        else if (yPos > xPos && yPos > zPos) {
            newBlue = baseColor.b + (yPos * 0.5f);
            newGreen = baseColor.g + (yPos);
        }
        else {
            newBlue = baseColor.b + (zPos * 0.5f);
            newGreen = baseColor.g + (zPos);
        }
        myColor.r = newRed;
        myColor.g = newGreen;
        myColor.b = newBlue;
        myColor.a = 0.15f;
        GetComponent<Renderer>().material.color = myColor;
        myScale = new Vector3(1.9f, 1.9f, 1.9f);
        transform.localScale = myScale;
    }

    void OnTriggerEnter(Collider trigger)
    {
        // Any collider entering makes the sphere opaque, and nothing here restores the translucent
        // alpha.
        myColor.a = 1;
        GetComponent<Renderer>().material.color = myColor;
    }

    void Update()
    {
		// The source is retired once it has stopped or passed 99.5% of its samples; a
		// 44,100-sample clip qualifies from sample 43,879. Destroy takes effect at the end of the
		// frame, so m_audio is still usable in the log line and tests false afterwards, which lets
		// a new sound start later.
		if (m_audio && (!m_audio.isPlaying || m_audio.timeSamples >= (int)((m_audio.clip.samples)*99.5f/100))) {
			myParentScript.playingSources.Remove(m_audio);
			Destroy(gameObject.GetComponent<AudioSource>()); 
			Debug.Log (gameObject.name + " destroyed " + m_audio.clip + " at " + myParentScript.seconds + " seconds, soundCount should be: " + myParentScript.playingSources.Count);
		}

		// Random.Range with ints excludes the upper bound, so values run 1..20000 and the odds are
		// 1 in 20,000. At 60 fps, one sphere averages a start about every 333 seconds of eligible
		// time.
		if (!m_audio && UnityEngine.Random.Range (1, 20001) == 1 && myParentScript.canPlay) {
            playSound();
        }

    }

    void playSound()
    {
		// A new AudioSource is added for every play, and Update removes it when it ends.
		m_audio = gameObject.AddComponent<AudioSource>();

        bell1 = (AudioClip)Resources.Load("sounds/low_bell_1_44_16");
        bell2 = (AudioClip)Resources.Load("sounds/low_bell_2_44_16");
        bell3 = (AudioClip)Resources.Load("sounds/low_bell_3_44_16");
        bell4 = (AudioClip)Resources.Load("sounds/low_bell_4_44_16");
        bell5 = (AudioClip)Resources.Load("sounds/low_bell_5_44_16");
        bell6 = (AudioClip)Resources.Load("sounds/low_bell_1_44_16_reversed");
        bell7 = (AudioClip)Resources.Load("sounds/low_bell_2_44_16_reversed");
        bell8 = (AudioClip)Resources.Load("sounds/low_bell_3_44_16_reversed");
        bell9 = (AudioClip)Resources.Load("sounds/low_bell_4_44_16_reversed");
        bell10 = (AudioClip)Resources.Load("sounds/low_bell_5_44_16_reversed");

        // Sets up fully 3D playback with linear falloff from 5 to 1500 units and no Doppler shift.
        // Pitch and a quiet volume are random, and output goes to the assigned mixer group.
        m_audio.pitch = UnityEngine.Random.Range (0.5f, 2f);
        m_audio.loop = false;
        m_audio.playOnAwake = false;
        m_audio.spatialBlend = 1;
        m_audio.maxDistance = 1500;
        m_audio.minDistance = 5;
        m_audio.rolloffMode = AudioRolloffMode.Linear;
        m_audio.dopplerLevel = 0;
        m_audio.volume = UnityEngine.Random.Range (0.05f, 0.2f);
        m_audio.reverbZoneMix = 1f;
        m_audio.outputAudioMixerGroup = mixer;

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

		// Picks one of the ten clips with equal chance, since the integer range excludes 10.
		m_audio.clip = sounds[UnityEngine.Random.Range (0, sounds.Length)];

        // A freshly added source is not playing, so this branch runs on each call.
        if (!m_audio.isPlaying)
        {
            m_audio.Play();
			myParentScript.playingSources.Add(m_audio);
			Debug.Log (gameObject.name + " played " + m_audio.clip + " at " + myParentScript.seconds + " seconds, and soundCount is: " + myParentScript.playingSources.Count + ", even though soundCountLimit is " + myParentScript.soundCountLimit);
            myColor.a = 1;
            GetComponent<Renderer>().material.color = myColor;
        }
    }
}
