/*
 * Scrolls the level world. Each frame it shifts every Sloj left by brzina times the boost times
 * that layer's factor, and it wears the boost down unless the boost is held. Ubrzaj sets the
 * boost, and the pause methods stop and resume scrolling. ZapamtiStanje saves the layer positions
 * and their groups, and VratiNaZapamcenoStanje restores them and restarts the scroll.
 */
using UnityEngine;

// Moves its Sloj children (every child is a Sloj) left while running.
public class PozadinaKretanje : MonoBehaviour {
	public GameObject prviPocetak;
	public float brzina = 4f;
	public float ubrzanje = 2f;
	public float opadanjeUbrzanja = 0.5f; // per second
	[HideInInspector]
	public float koeficijent = 1f;
	Sloj[] slojevi;
	Vector3[] polozaji;
	bool tece = true;
	bool zagarantovan;

	void Awake () {
		Igra.igraSkript.pozadinaSkript = this;
		slojevi = new Sloj[transform.childCount];
		polozaji = new Vector3[slojevi.Length];
		// A child without a Sloj leaves a null entry here.
		for (int i = 0; i < slojevi.Length; i++) slojevi[i] = transform.GetChild(i).GetComponent<Sloj>();
	}

	void Update () {
		if (!tece) return;
		// The boost wears back to 1 unless kept.
		if (koeficijent > 1 && !zagarantovan) {
			// From a boost of 2, at 0.5 per second, it takes 2 seconds to get back to 1, where it
			// is clamped.
			koeficijent -= opadanjeUbrzanja * Time.deltaTime;
			if (koeficijent < 1) koeficijent = 1;
		}
		// At the default speed of 4 and no boost, the course moves 4 units a second and the
		// half-speed buildings move 2.
		foreach (Sloj s in slojevi)
			s.transform.position -= new Vector3(brzina * koeficijent * s.faktorBrzine * Time.deltaTime, 0, 0);
	}

	public void Ubrzaj () { koeficijent = ubrzanje; }
	public void KoeficijentBrzinaJeZagarantovan (bool z) { zagarantovan = z; }
	public void Pauziraj () { tece = false; }
	/// <summary>
	/// Same as Pauziraj: both only stop the scrolling.
	/// </summary>
	public void Zaustavi () { tece = false; }
	public void Odpauziraj () { tece = true; }

	public void ZapamtiStanje () {
		for (int i = 0; i < slojevi.Length; i++) {
			polozaji[i] = slojevi[i].transform.position;
			foreach (Grupa g in slojevi[i].grupe) g.ZapamtiStanje();
		}
	}

	public void VratiNaZapamcenoStanje () {
		for (int i = 0; i < slojevi.Length; i++) {
			slojevi[i].transform.position = polozaji[i];
			foreach (Grupa g in slojevi[i].grupe) g.VratiNaZapamcenoStanje();
		}
		tece = true;
	}
}
