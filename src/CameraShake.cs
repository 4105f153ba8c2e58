using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the main camera (on "Game Controller"). A shake started while one runs extends it; the
/// camera goes back to where it was when the first shake began.
/// </summary>
public class CameraShake : MonoBehaviour {

	float shakeAmount;
	float shakeLeft; // above 0 only while a shake runs
	float decreaseFactor;

	// The camera jumps up to amount around its place each frame; duration runs out at decrease per second.
	public void Shake(float amount, float duration, float decrease) {
		bool running = shakeLeft > 0;
		shakeAmount = System.Math.Max(shakeAmount, amount);
		shakeLeft = System.Math.Max(shakeLeft, duration);
		decreaseFactor = decrease;
		if (!running) StartCoroutine(ShakeCamera());
	}

	IEnumerator ShakeCamera() {
		Transform cam = Camera.main.transform;
		Vector3 home = cam.position;
		while (shakeLeft > 0) {
			cam.position = home + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
			yield return null;
			shakeLeft -= Time.deltaTime * decreaseFactor;
		}
		cam.position = home;
		shakeLeft = 0;
		shakeAmount = 0;
	}
}
