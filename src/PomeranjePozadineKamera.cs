/*
 * Registers itself on Igra in Awake and takes the player's camera point in Start, after every
 * Awake has run. Each LateUpdate, which runs after movement, copies that point's x plus the shake
 * offset and its y, and keeps the camera's own z. Kraj stops the following, and UdarenEfekatEnum,
 * run as a coroutine, drives the shake.
 */
using UnityEngine;
using System.Collections;

// Follows the player's mestoKamere until Kraj.
public class PomeranjePozadineKamera : MonoBehaviour {
	public float trajanjeUdarca = 0.5f;
	public float jacinaUdarca = 0.2f;
	Transform mestoKamere;
	bool prati = true;
	float udarac; // shake offset on x

	void Awake () {
		Igra.igraSkript.kameraSkript = this;
	}

	void Start () {
		mestoKamere = Igra.igraSkript.igracSkript.mestoKamere.transform;
	}

	void LateUpdate () {
		if (prati) transform.position = new Vector3(mestoKamere.position.x + udarac, mestoKamere.position.y, transform.position.z);
	}

	public void Kraj () {
		prati = false;
	}

	public IEnumerator UdarenEfekatEnum () {
		float kraj = Time.time + trajanjeUdarca;
		while (Time.time < kraj) {
			// The offset flips every frame: 0, 0.2, -0.2, 0.2 and so on, and goes back to 0 when
			// the time is up.
			udarac = udarac > 0 ? -jacinaUdarca : jacinaUdarca;
			yield return null;
		}
		udarac = 0;
	}
}
