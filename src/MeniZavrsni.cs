/*
 * Fills the end-of-level menu: it turns the three achievement icons on or off, shows the score,
 * and shows the better of the score and the saved best. It then saves the run through
 * RezultatiPamcenje, with the headphones count taken from Igra. guiSkript must be set before
 * PrikazRezultata is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class MeniZavrsni : MonoBehaviour {
	[HideInInspector]
	public GuiPrikaz guiSkript;
	public GameObject ikonaSveVredne, ikonaNijeNastradao, ikonaSkoroSve;
	public Text tekstRezultat, tekstNajbolji;

	// najbolji is the best before this run; the result is saved after showing it.
	public void PrikazRezultata (bool sveVredne, bool nijeNastradao, bool skoroSve, int rezultat, int najbolji) {
		ikonaSveVredne.SetActive(sveVredne);
		ikonaNijeNastradao.SetActive(nijeNastradao);
		ikonaSkoroSve.SetActive(skoroSve);
		tekstRezultat.text = rezultat.ToString();
		// A score of 120 against a best of 150 shows 150; a score of 180 shows 180.
		tekstNajbolji.text = (rezultat > najbolji ? rezultat : najbolji).ToString();
		RezultatiPamcenje.UpisiRezultatNivoa(nijeNastradao, sveVredne, skoroSve, rezultat, guiSkript.igraSkript.vrednihNagrada);
	}
}
