/*
 * Spins the object one degree per second about each of its local X, Y and Z axes.
 */
using UnityEngine;

public class rotator : MonoBehaviour {

	void Update () {
		transform.Rotate(1 * Time.deltaTime, 1 * Time.deltaTime, 1 * Time.deltaTime);
	}
}
