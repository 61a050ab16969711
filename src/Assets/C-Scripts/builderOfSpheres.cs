/*
 * Fills the scene with 20,000 child spheres and acts as the shared gate for their sounds. Children
 * add and remove their AudioSources in playingSources. Update turns canPlay on only while that
 * list is small and the piece has not ended. Two coroutines keep a seconds counter and end the
 * piece after endAfterSetTime. The S key ends the piece at once, while C and A only log counts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class builderOfSpheres : MonoBehaviour {

	public Transform sphere;
	public int soundCount;
	Transform childSphere;
	public int seconds;
	public float sphereRadius = 10f;
	public float endAfterSetTime = 4260f;  //71 minutes
	public int soundCountLimit;
	public bool canPlay = true;
	bool pieceEnded;
	public List<AudioSource> playingSources = new List<AudioSource>();
	AudioSource[] sources;
	public List<AudioSource> nonPlayingSources = new List<AudioSource>();
	List<AudioSource> playingSourcesFromFindAllAudio = new List<AudioSource>();
	List<AudioSource> nonPlayingSourcesFromFindAllAudio = new List<AudioSource>();

	void Start () {

		// This assignment overrides any value set in the Inspector.
		soundCountLimit = 7;

		StartCoroutine("endPieceAfterSetTime");
		StartCoroutine("clock");

		for (int i = 0; i < 10000; i++) {
			// The first batch sits on the sphere's surface and the second batch fills its
			// interior. Both are scaled by sphereRadius and parented to this object.
			childSphere = Instantiate(sphere, Random.onUnitSphere * sphereRadius, Quaternion.identity);
			childSphere.parent = transform;
			childSphere.name = "childSphere-i-" + i;
		}

		for (int i = 0; i < 10000; i++) {
			childSphere = Instantiate(sphere, Random.insideUnitSphere * sphereRadius, Quaternion.identity);
			childSphere.parent = transform;
			childSphere.name = "childSphere-j-" + i;
		}

		sources = FindSceneObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}


	/// <summary>
	/// Counts whole seconds since Start; the children print this value in their log lines.
	/// </summary>
	IEnumerator clock(){
		while (true){
			yield return new WaitForSeconds(1);
			seconds += 1;
		}
	}

	IEnumerator endPieceAfterSetTime() {
		while(true) {
			yield return new WaitForSeconds(endAfterSetTime);
			Debug.Log ("Ending piece after " + endAfterSetTime + " seconds.");
			canPlay = false;
			// pieceEnded is what makes the stop stick, because Update recomputes canPlay every
			// frame from it.
			pieceEnded = true;
			// The coroutine stops itself by the name it was started with, so it does not fire a
			// second time.
			StopCoroutine("endPieceAfterSetTime");
		}
	}

	/// <summary>
	/// Diagnostic rescan for the A key. It refreshes sources and splits them by isPlaying into two
	/// lists, separate from the playingSources bookkeeping kept by the children.
	/// </summary>
	void findAllAudio(){
		System.Array.Clear(sources, 0, sources.Length);
		playingSourcesFromFindAllAudio.Clear();
		nonPlayingSourcesFromFindAllAudio.Clear();
		sources = FindSceneObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach(AudioSource source in sources) {
			if(source.isPlaying) {
				playingSourcesFromFindAllAudio.Add(source);
			}
			if(!source.isPlaying) {
				nonPlayingSourcesFromFindAllAudio.Add(source);
			}
		}
	}

	void Update () {

		// A count equal to the limit still allows starts, so with the limit of 7 an eighth sound
		// can begin. Several children may also start in the same frame before this check runs
		// again.
		if (playingSources.Count <= soundCountLimit && !pieceEnded) {
			canPlay = true;
		} else {
			canPlay = false;
		}			


			
		if (Input.GetKeyUp("s")) {
			canPlay = false;
			pieceEnded = true;
			Debug.Log ("S key pressed, ending piece now");
		}

		if (Input.GetKeyUp("c")) {
			Debug.Log ("soundCount: " + soundCount + ", soundCountLimit: " + soundCountLimit);
		}
			
		if (Input.GetKeyUp("a")) {
			findAllAudio();
			Debug.Log ("---------------------------");
			Debug.Log ("There are " + playingSources.Count + " sounds playing in the scene right now.");
			Debug.Log ("soundCountLimit is " + soundCountLimit);
			Debug.Log ("However, there are " + sources.Length + " AudioSources in the sources array, " + playingSourcesFromFindAllAudio.Count + " of which are playing, and " + nonPlayingSourcesFromFindAllAudio.Count + " of which are not!");
			Debug.Log ("---------------------------");
		}

	}
}
