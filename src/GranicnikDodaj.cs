/*
 * Acts as a trigger that, on contact, turns off its own collider and asks the parent Grupa to add
 * one. It registers itself with Grupa in Awake so that Grupa.Ukljuci can switch the collider back
 * on.
 */
using UnityEngine;

public class GranicnikDodaj : MonoBehaviour {
	private Grupa skriptGrupeIznad;
	private Collider2D kol;

	private void Awake () {
		skriptGrupeIznad = transform.parent.GetComponent<Grupa>();
		skriptGrupeIznad.skriptGranicnikaDodaj = this;
		kol = GetComponent<Collider2D>();
	}

	public bool StanjeAktiviranosti () {
		return kol.enabled;
	}

	public void PostaviAktiviranost (bool aktiviranost) {
		kol.enabled = aktiviranost;
	}

	private void OnTriggerEnter2D (Collider2D drugiSud) {
		PostaviAktiviranost (false);
		skriptGrupeIznad.Dodaj ();
	}
}
