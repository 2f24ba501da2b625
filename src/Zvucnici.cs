/*
 * Plays sounds and music under two saved switches. Awake sets the static zvucniciSkript, so the
 * newest instance is the one others reach, and it starts the music when music is on. PustiZvuk
 * plays a clip once only while sound is on. The music switches also start or stop the music
 * source.
 */
using UnityEngine;

public class Zvucnici : MonoBehaviour {
	public static Zvucnici zvucniciSkript;
	public enum Zvuci { IdiUkljuci, Iskljuci, Skok, Prizemljenje, Kacket, Sprej, Slusalice, KontrolnaTacka, Smrt, Uskrsnuce, KrajIgre }
	public AudioClip[] zvuci; // indexed by Zvuci
	public AudioSource izvorZvuka;
	public AudioSource izvorMuzike;

	void Awake () {
		zvucniciSkript = this;
		if (MuzikaUkljucena()) izvorMuzike.Play();
	}

	public void PustiZvuk (Zvuci z) {
		// The enum value indexes the clip array, so zvuci needs one clip per Zvuci entry, in the
		// same order.
		if (ZvukUkljucen()) izvorZvuka.PlayOneShot(zvuci[(int)z]);
	}

	// Both settings are on by default.
	public bool ZvukUkljucen () { return PlayerPrefs.GetInt("zvuk", 1) == 1; }
	public void ZvukUkljuci () { PlayerPrefs.SetInt("zvuk", 1); }
	public void ZvukIskljuci () { PlayerPrefs.SetInt("zvuk", 0); }
	public bool MuzikaUkljucena () { return PlayerPrefs.GetInt("muzika", 1) == 1; }
	public void MuzikaUkljuci () { PlayerPrefs.SetInt("muzika", 1); izvorMuzike.Play(); }
	public void MuzikaIskljuci () { PlayerPrefs.SetInt("muzika", 0); izvorMuzike.Stop(); }
}
