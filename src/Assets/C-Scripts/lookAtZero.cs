/*
 * Every frame, turns this object so its forward axis points at the world origin.
 */
using UnityEngine;

public class lookAtZero : MonoBehaviour {

	void Start () {
	}

	void Update () {
		transform.LookAt (Vector3.zero);
	}
}
