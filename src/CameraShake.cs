using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the main camera (on "Game Controller"). A shake started while one runs extends it; the
/// camera goes back to where it was when the first shake began.
/// </summary>
public class CameraShake : MonoBehaviour {

	float shakeAmount;
	float shakeLeft;
	float decreaseFactor = 1f;
	bool shaking;

	// The camera jumps up to amount around its place each frame; duration runs out at decrease per second.
	public void Shake(float amount, float duration, float decrease) {
		shakeAmount = System.Math.Max(shakeAmount, amount);
		shakeLeft = System.Math.Max(shakeLeft, duration);
		decreaseFactor = decrease > 0 ? decrease : 1f;
		if (!shaking) StartCoroutine(ShakeCamera());
	}

	IEnumerator ShakeCamera() {
		Camera cam = Camera.main;
		if (cam == null) {
			shakeLeft = 0;
			shakeAmount = 0;
			yield break;
		}
		shaking = true;
		Vector3 home = cam.transform.position;
		while (shakeLeft > 0 && cam != null) {
			cam.transform.position = home + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0);
			yield return null;
			shakeLeft -= Time.deltaTime * decreaseFactor;
		}
		if (cam != null) cam.transform.position = home;
		shakeLeft = 0;
		shakeAmount = 0;
		shaking = false;
	}
}
