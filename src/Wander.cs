using UnityEngine;

/// <summary>
/// Walk of a character: while enabled it moves forward at speed, in units per second, and turns to
/// a new random heading every few seconds. PoliceFightControl and PoliceShoot switch it off and on.
/// </summary>
public class Wander : MonoBehaviour {
	public float speed = 0.4f;
	float turnTime;

	void Update () {
		turnTime -= Time.deltaTime;
		if (turnTime <= 0f) {
			transform.rotation = Quaternion.Euler (0, Random.Range (0f, 360f), 0);
			turnTime = Random.Range (3f, 6f);
		}
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
}
