/*
 * Flies a CharacterController from input axes in its own local frame. Left Alt gives fast speed,
 * Right Alt gives slow speed, and holding Z eases the ship toward the world origin.
 */
using UnityEngine;

public class spaceship : MonoBehaviour {

	private float normalSpeed = 0.5f;
	private float fastSpeed = 1.0f;
	private float slowSpeed = 0.1f;

	private float speed;
	private Vector3 moveDirection;
	private Quaternion target;
	private Vector3 targetPos;
	private float smooth;

	void Start () {
		speed = normalSpeed;
		moveDirection = Vector3.zero;
		target = Quaternion.identity;
		targetPos = Vector3.zero;
		smooth = 2.0f;
	}

	void Update () {

		if (Input.GetKeyDown (KeyCode.LeftAlt)) {
			speed = fastSpeed;
		}
		// Releasing either Alt key returns to normal speed, even if the other Alt key is still
		// held.
		if (Input.GetKeyUp (KeyCode.LeftAlt)) {
			speed = normalSpeed;
		}

		if (Input.GetKeyDown (KeyCode.RightAlt)) {
			speed = slowSpeed;
		}
		if (Input.GetKeyUp (KeyCode.RightAlt)) {
			speed = normalSpeed;
		}

		// The Forward axis drives local X, Horizontal drives local Y and Vertical drives local Z.
		moveDirection = new Vector3 (Input.GetAxis("Forward"), Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));


		if (Input.GetKey (KeyCode.Z)) {
			// Each frame closes Time.deltaTime × smooth of the gap, about 3.3% at 60 fps, so the
			// ship slows as it nears the origin.
			transform.position = Vector3.Lerp (transform.position, targetPos, Time.deltaTime * smooth);
		}

		// Local input is converted to world space before scaling, so movement follows the ship's
		// facing.
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;


		GetComponent<CharacterController>().Move(moveDirection * Time.deltaTime);

	}
}
