using UnityEngine;
using System.Collections.Generic;

// One scrolling layer; every child is a Grupa, reused as the layer scrolls.
public class Sloj : MonoBehaviour {
	public float faktorBrzine = 1f;
	public float razmakGrupa = 10f;
	[HideInInspector]
	public List<Grupa> grupe = new List<Grupa>();

	private void Awake () {
		for (int i = 0; i < transform.childCount; i++) grupe.Add(transform.GetChild(i).GetComponent<Grupa>());
	}

	// Turns on the first free group after pozX; none free, nothing.
	public void Dodaj (float pozX) {
		foreach (Grupa g in grupe) {
			if (!g.gameObject.activeSelf) {
				g.Ukljuci(pozX + razmakGrupa);
				return;
			}
		}
	}

	public void Ukloni (Grupa grupa) {
		grupa.Iskljuci();
	}
}
