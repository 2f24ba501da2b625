/*
 * Acts as a trigger that, on any contact, asks the parent Grupa to remove itself through its Sloj.
 */
using UnityEngine;

public class GranicnikUkloni : MonoBehaviour {
	private Grupa skriptGrupeIznad;

	private void Start () {
		skriptGrupeIznad = transform.parent.GetComponent<Grupa>();
	}

	private void OnTriggerEnter2D (Collider2D drugiSud) {
		skriptGrupeIznad.Ukloni();
	}
}
