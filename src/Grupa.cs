/*
 * Relays trigger events from the GranicnikDodaj and GranicnikUkloni children to the parent Sloj:
 * Dodaj passes this group's local x, and Ukloni passes the group itself. Ukljuci reactivates the
 * object and its add trigger, and can also place the group at a new x.
 */
using UnityEngine;

public class Grupa : MonoBehaviour {
	Vector3 poz = Vector3.zero;
	private Sloj skriptSlojaIznad;
	[HideInInspector]
	public GranicnikDodaj skriptGranicnikaDodaj;
	private Transform tra;
	private bool stanjeUkljucenosti;
	private Vector3 stanjePolozaja;
	private bool stanjeAktiviranostiGranicnikaDodaj;

	
	private void Awake() {
		tra = transform;
		skriptSlojaIznad = transform.parent.GetComponent<Sloj>();
	}
	
	public void Dodaj () {
		skriptSlojaIznad.Dodaj (tra.localPosition.x);
	}
	
	public void Ukloni () {
		skriptSlojaIznad.Ukloni (this);
	}
	

	public void Ukljuci (float pozX) {
		Ukljuci();
		// Only x is written, so y and z stay zero from the initializer of poz, and any other local
		// y or z is overwritten.
		poz.x = pozX;
		tra.localPosition = poz;
	}
	
	public void Ukljuci () {
		gameObject.SetActive (true);
		skriptGranicnikaDodaj.PostaviAktiviranost (true);
	}
	
	public void Iskljuci () {
		gameObject.SetActive (false);
	}


	// Za jesenčeve letvice, zapamti pa vrati...
	public void ZapamtiStanje () {
		stanjeUkljucenosti = gameObject.activeSelf;
		// Position and trigger state are saved only for an active group; an inactive one is
		// restored as inactive and keeps its older saved values unused.
		if (stanjeUkljucenosti) {
			stanjePolozaja = tra.localPosition;
			stanjeAktiviranostiGranicnikaDodaj = skriptGranicnikaDodaj.StanjeAktiviranosti ();
		}
	}

	public void VratiNaZapamcenoStanje () {
		gameObject.SetActive (stanjeUkljucenosti);
		if (stanjeUkljucenosti) {
			tra.localPosition = stanjePolozaja;
			skriptGranicnikaDodaj.PostaviAktiviranost (stanjeAktiviranostiGranicnikaDodaj);
		}
	}
}
