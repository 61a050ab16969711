/*
 * Places numberOfObjects copies of prefab evenly around a horizontal circle of the given radius at
 * y = height, once when the scene starts.
 */
using UnityEngine;

public class CircleCS : MonoBehaviour {

    public GameObject prefab;
    public int numberOfObjects;
    public int radius;
	public float height;
    float angle;
    Vector3 pos;
    GameObject[] cloneArr;

    void Start() {

		cloneArr = new GameObject[numberOfObjects];

        for(int i = 0; i < numberOfObjects; i++) {

			// The angles are evenly spaced in radians. With 4 objects, i = 1 gives π/2, so that
			// clone lands at (0, height, radius).
			angle = i * Mathf.PI * 2 / numberOfObjects;
			pos = new Vector3(Mathf.Cos(angle) * radius, height, Mathf.Sin(angle) * radius);

			cloneArr [i] = Instantiate (prefab, pos, Quaternion.identity);
        }
    }

    void Update() {}
}
