/*
 * Spreads primitive spheres over a sphere of radius scale. It stacks latitude rings, gives each
 * ring a point count proportional to its circumference, and adds one point at each pole.
 */
using UnityEngine;
using System.Collections.Generic;

public class sphereCreatePacking : MonoBehaviour {
	public int numberOfPoints = 80;
	public float scale = 3f;

	Vector3[] GetPointsOnSphere(int nPoints) {
		// Rounds √(n/5). For 80 points this gives 4, so latitudes step by π/8 and rings run from l
		// = -3 to 3. The ring counts are 16 at the equator, then 14, 11 and 6 toward each pole, 78
		// in all; the two poles make exactly 80. With 0 or 1 points the result is 0 and only the
		// poles are returned.
		int nLatCircles = (int)(Mathf.Sqrt(nPoints / 5f) + 0.5f);

		List<Vector3> points = new List<Vector3>();
		points.Add(new Vector3(0, -1, 0)); //pole point

		float anglePerLatitude = Mathf.PI / 2f / nLatCircles;
		for (int l = -nLatCircles + 1; l < nLatCircles; l++) {
			float latAngle = l * anglePerLatitude;

			int nLongPoints = (int)(Mathf.PI * 2f * Mathf.Cos(latAngle) / anglePerLatitude);

			// Half the latitude angle shifts each ring's starting point, so neighbouring rings do
			// not line up.
			float longAngleOffset = latAngle / 2f;
			for (int i = 0; i < nLongPoints; i++) {
				float longAngle = longAngleOffset + i * Mathf.PI * 2f / nLongPoints;
				points.Add(new Vector3(Mathf.Sin(longAngle) * Mathf.Cos(latAngle), Mathf.Sin(latAngle), Mathf.Cos(longAngle) * Mathf.Cos(latAngle)));
			}
		}

		points.Add(new Vector3(0, 1, 0)); //attach a pole point to the last group

		return points.ToArray();
	}

	void Start() {
		Vector3[] points = GetPointsOnSphere(numberOfPoints);

		foreach ( Vector3 point in points) {
			GameObject go = GameObject.CreatePrimitive (PrimitiveType.Sphere);
			go.transform.position = (point * scale);
		}
	}

	void Update() {}
}
