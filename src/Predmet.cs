using UnityEngine;

// An item, an obstacle or the level end; calls the player's matching method.
public class Predmet : MonoBehaviour {
	public enum Vrsta { Zivot, Nagrada, VrednaNagrada, Prepreka, Kraj }
	public Vrsta vrsta;

	void Awake () {
		if (vrsta == Vrsta.Nagrada) Igra.nagradaUkupno++;
		if (vrsta == Vrsta.VrednaNagrada) Igra.vrednihNagradaUkupno++;
	}

	void OnTriggerEnter2D (Collider2D drugi) {
		Igrac igrac = drugi.GetComponent<Igrac>();
		if (!igrac) return;
		switch (vrsta) {
			case Vrsta.Zivot: igrac.ZivotUzet(); break;
			case Vrsta.Nagrada: igrac.NagradaUzeta(); break;
			case Vrsta.VrednaNagrada: igrac.VrednaNagradaUzeta(); break;
			case Vrsta.Prepreka: igrac.Nastradao(); return;
			case Vrsta.Kraj: igrac.Kraj(); return;
		}
		// A picked-up item hides itself.
		gameObject.SetActive(false);
	}
}
