/*
 * Tracks whether the parent player stands on ground or on a slippery surface. Trigger enter and
 * exit events count overlapping colliders and tell Igrac when a count crosses zero. NaPodlozi and
 * NaKlizacu instead query the box area directly. A delayed recheck after leaving a slippery
 * collider forces the count to zero if none still overlaps.
 */
using UnityEngine;
using System.Collections;

public class IspitivacPodloge : MonoBehaviour {
	public LayerMask podlogaMaska;

	// Koje je stanje ovog skripta:
	private BoxCollider2D kol;
	private Transform igrTra;
	private Vector2 doleLevo;
	private Vector2 goreDesno;
	private Igrac igracSkript;
	private int brojKlizaca = 0;
	private int brojPodloga = 0;
	private Collider2D[] nizKol = new Collider2D[4];

	private void Start () {
		igrTra = transform.parent;
		kol = GetComponent<BoxCollider2D>();
		igracSkript = igrTra.GetComponent<Igrac>();
	}


	// Signalizira se mogućnost skoka:
	public bool NaPodlozi () {
		// The box corners are built from the parent's position plus this collider's offset and
		// size, ignoring this object's own local position and scale.
		doleLevo.x = igrTra.position.x + kol.offset.x - kol.size.x / 2;
		doleLevo.y = igrTra.position.y + kol.offset.y - kol.size.y / 2;
		goreDesno.x = igrTra.position.x + kol.offset.x + kol.size.x / 2;
		goreDesno.y = igrTra.position.y + kol.offset.y + kol.size.y / 2;
		return Physics2D.OverlapArea (doleLevo, goreDesno, podlogaMaska);
	}


	// Signalizira se ulazak igrača na klizavo:
	public bool NaKlizacu () {
		doleLevo.x = igrTra.position.x + kol.offset.x - kol.size.x / 2;
		doleLevo.y = igrTra.position.y + kol.offset.y - kol.size.y / 2;
		goreDesno.x = igrTra.position.x + kol.offset.x + kol.size.x / 2;
		goreDesno.y = igrTra.position.y + kol.offset.y + kol.size.y / 2;
		// At most four hits are stored, so a Klizac-tagged collider beyond the fourth is not seen.
		int broj = Physics2D.OverlapAreaNonAlloc (doleLevo, goreDesno, nizKol, podlogaMaska);
		bool bilo = false;
		for (int elem = 0; elem < broj && elem < nizKol.Length; elem++) {
			if (nizKol [elem] == null) {
				break;
			}
			if (nizKol [elem].CompareTag ("Klizac")) {
				bilo = true;
			}
		}
		return bilo;
	}


	private void OnTriggerEnter2D (Collider2D drugi) {
		if (drugi.CompareTag ("Klizac")) {
			// The test uses <= 0 because OdlozenoPitanje may have zeroed the count while exits
			// still decrement it below zero.
			if (brojKlizaca <= 0) {
				igracSkript.NaKlizacu();
			}
			brojKlizaca += 1;
		} else {
			if (brojPodloga == 0) {
				igracSkript.NaPodlozi();
			}
			brojPodloga += 1;
		}
	}


	// Određena pauza, da je izlazak dvaput na gornji ili donji klizač ipak zapažen:
	private IEnumerator OdlozenoPitanje () {
		// After one second, if no Klizac-tagged collider overlaps the box, the count is forced to
		// zero and Igrac is told again.
		yield return new WaitForSeconds (1f);
		if (!NaKlizacu ()) {
			brojKlizaca = 0;
			igracSkript.NaKlizacuNije();
		}
	}


	private void OnTriggerExit2D (Collider2D drugi) {
		if (drugi.CompareTag ("Klizac")) {
			brojKlizaca -= 1;
			if (brojKlizaca <= 0) {
				igracSkript.NaKlizacuNije();
			}
			// The recheck starts on every slippery exit, even when the count has already reached
			// zero.
			StartCoroutine (OdlozenoPitanje ());
		} else {
			brojPodloga -= 1;
			if (brojPodloga <= 0) {
				igracSkript.NaPodloziNije();
			}
		}
	}
}
