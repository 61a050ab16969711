using UnityEngine;

public class lookAtZero : MonoBehaviour {

	void Start () {
	}

	void Update () {
		transform.LookAt (new Vector3(0f,0f,0f));
	}
}
