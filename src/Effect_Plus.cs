using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A flying icon (stat, rune, coin, gem, zzz): it flies from where it was spawned to "where",
/// shows its amount on its Text child, and destroys itself. Visual only: no counter changes here.
/// The coroutines are started by another object (SFX_Manager, Statistics...), so each step checks
/// that the icon still exists.
/// </summary>
public class Effect_Plus : MonoBehaviour {

	public Vector3 where;

	// "+N"; an amount of 0 (Balance, FairPlay) shows no number.
	public IEnumerator EffectPlus(int howmuch) {
		ShowAmount(howmuch > 0 ? "+" + howmuch : "");
		yield return Fly(0.3f);
	}

	// "-N", flying from a counter out to the given point.
	public IEnumerator EffectMinus(int howmuch) {
		ShowAmount(howmuch > 0 ? "-" + howmuch : "");
		yield return Fly(0.3f);
	}

	// One gem from a killed enemy to the gem counter.
	public IEnumerator EffectGemsFromEnemy() {
		yield return Fly(0.5f);
	}

	// One gem from the statistics panel to the "Teeth Counter" (the caller counts the text up).
	public IEnumerator EffectPlusStatistics() {
		yield return Fly(0.4f);
	}

	// One gem from a trophy or shop bonus to "GemsIco" (the caller's Update counts the text up).
	public IEnumerator EffectPlusTrophies() {
		yield return Fly(0.4f);
	}

	void ShowAmount(string text) {
		if (this == null) return;
		GetComponentInChildren<Text>().text = text;
	}

	// Straight line from the current position to where, evenly over the given simulated time.
	IEnumerator Fly(float duration) {
		if (this == null) yield break;
		Vector3 from = transform.position;
		float t = 0;
		while (t < duration) {
			yield return null;
			if (this == null) yield break;
			t += Time.deltaTime;
			transform.position = Vector3.Lerp(from, where, t / duration);
		}
		transform.position = where;
		Destroy(gameObject);
	}
}
