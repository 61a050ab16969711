/*
 * Builds a solid inner sphere and scatters small primitive spheres over its surface, using a
 * golden-angle spiral scaled by scale.
 */
using UnityEngine;

public class sphereCreateSteppedLongitude : MonoBehaviour {
	public int numberOfPoints = 80;
	public float scale = 3f;

	void Start () {
		GameObject innerSphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		// A default sphere primitive has diameter 1, so scale × 2 gives a radius of scale, which
		// puts the points on its surface.
		innerSphere.transform.localScale = innerSphere.transform.localScale * (scale*2);
		innerSphere.transform.name = "Inner Sphere";

		Vector3[] points = GetPointsOnSphere(numberOfPoints);

		foreach ( Vector3 point in points) {
			GameObject go = GameObject.CreatePrimitive (PrimitiveType.Sphere);
			go.transform.position = (point * scale);
		}
	}

	Vector3[] GetPointsOnSphere(int nPoints) {

		var points = new Vector3[nPoints];
		var inc = Mathf.PI * (3 - Mathf.Sqrt(5));
		var off = 2f / nPoints;

		for (var k = 0; k < nPoints; k++) {
			// Heights step by 2/n starting from -1 + off/2. With 80 points off = 0.025, so y runs
			// from -0.9875 to 0.9875.
			var y = k * off - 1 + (off / 2);
			var r = Mathf.Sqrt(1 - y * y);
			var phi = k * inc;

			points[k] = new Vector3(Mathf.Cos(phi) * r, y, Mathf.Sin(phi) * r);
		}

		return points;
	}
}
