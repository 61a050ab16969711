/*
 * Places nbrPoints copies of sphere on a unit sphere centred at the origin, following a
 * golden-angle spiral.
 */
using UnityEngine;

public class sphereCreateFibonacci : MonoBehaviour {

	public Transform sphere;
	public int nbrPoints = 200;
	float offset;
	float increment;

	void Start() {
		offset = 2f / nbrPoints;
		// Each point turns a further golden angle, π(3 − √5) ≈ 2.4 radians, around the vertical
		// axis.
		increment = Mathf.PI * (3.0f - Mathf.Sqrt(5));

		for (int i = 0; i < nbrPoints; i++) {

			// The heights are evenly spaced and stay strictly inside -1..1. With 200 points offset
			// is 0.01, so i = 0 gives y = -0.995 and a ring radius r ≈ 0.0999.
			var y = i * offset - 1.0f + (offset / 2);
			var r = Mathf.Sqrt (1f - Mathf.Pow(y,2f));
			var phi = i * increment;
			float x = Mathf.Cos (phi) * r;
			float z = Mathf.Sin (phi) * r;
			Vector3 pos = new Vector3(x, y, z);
			Instantiate(sphere, pos, Quaternion.identity);

		}

	}

	void Update() {}
}
