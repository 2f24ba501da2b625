/*
 * Checkpoint trigger: any entering collider that has an Igrac gets this object through
 * Igrac.Pocetak. PrikaziNatpis shows the caption for trajanjeNatpisa seconds in a coroutine.
 */
using UnityEngine;
using System.Collections;

// A checkpoint.
public class Pocetak : MonoBehaviour {
	public float pocetakYIgraca; // the player's y on a respawn here
	public GameObject natpis;
	public float trajanjeNatpisa = 2f;

	void OnTriggerEnter2D (Collider2D drugi) {
		Igrac igrac = drugi.GetComponent<Igrac>();
		if (igrac) igrac.Pocetak(gameObject);
	}

	public void PrikaziNatpis () {
		StartCoroutine(NatpisEnum());
	}

	IEnumerator NatpisEnum () {
		natpis.SetActive(true);
		yield return new WaitForSeconds(trajanjeNatpisa);
		natpis.SetActive(false);
	}
}
