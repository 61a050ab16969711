/*
 * Builds four concentric flat rings of prefab clones on Start. Each ring uses the same even-angle
 * spacing, and each ring's object count equals its radius.
 */
using UnityEngine;

public class CircleCS_sphere : MonoBehaviour {

	public GameObject prefab;
	float angle;
	Vector3 pos;
	GameObject[] cloneArr;

	void buildCircle(int numberOfObjects, int radius, float height) {

		// Each call replaces cloneArr, so after Start it holds only the two clones of the last
		// ring.
		cloneArr = new GameObject[numberOfObjects];

		for(int i = 0; i < numberOfObjects; i++) {

			angle = i * Mathf.PI * 2 / numberOfObjects;
			// The whole vector is multiplied by radius, so height is scaled too. With the height
			// of 0 passed here, every ring stays at y = 0.
			pos = new Vector3(Mathf.Cos(angle), height, Mathf.Sin(angle)) * radius;

			cloneArr [i] = Instantiate(prefab, pos, Quaternion.identity);
		}
	}

	void Start() {

		buildCircle(12, 12, 0f);
		buildCircle(8, 8, 0f);
		buildCircle(4, 4, 0f);
		buildCircle(2, 2, 0f);

	}

	void Update() {}
}
