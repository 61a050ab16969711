/*
 * Spawns three copies of the circles prefab at (0, 10, 0), each turned a further 45° about Z,
 * giving rolls of 45°, 90° and 135°.
 */
using UnityEngine;

public class SphereBuiltOfCircles : MonoBehaviour {

	public GameObject circles;
	public Quaternion nextRot;
	Vector3 pos = new Vector3(0f, 10f, 0f);

	void Start () {
		nextRot = Quaternion.identity;
		for (int i = 0; i < 3; i++) {
			nextRot *= Quaternion.Euler (0f, 0f, 45f);
			Instantiate(circles, pos, nextRot);
		}

	}
	
	void Update () {
	
	}
}
