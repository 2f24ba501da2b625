/*
 * Keeps progress in PlayerPrefs: per-level flags and bests under keys built by Kljuc, per-city
 * level counts and unlock thresholds, and the current city and level. Every read or write about
 * the level being played uses the saved grad and nivo, so PripremaGradaINivoa has to run first.
 * Saving a result keeps the bests, then unlocks every city whose threshold the summed headphones
 * reach.
 */
using UnityEngine;

// Saved progress over PlayerPrefs. "grad" and "nivo" hold the level being played.
public static class RezultatiPamcenje {
	static string Kljuc (int grad, int nivo, string sta) {
		// Kljuc(1, 0, "srce") gives srce1_0.
		return sta + grad + "_" + nivo;
	}

	public static void PripremaGradaINivoa (int grad, int nivo) {
		PlayerPrefs.SetInt("grad", grad);
		PlayerPrefs.SetInt("nivo", nivo);
	}

	public static bool IgranoNesto () {
		// Any level that was started before has saved grad.
		return PlayerPrefs.HasKey("grad");
	}

	public static int ProcitajPoslednjiIgraniGrad () {
		return PlayerPrefs.GetInt("grad");
	}

	public static bool IgraniGradMozda (int grad) {
		return IgranoNesto() && grad == ProcitajPoslednjiIgraniGrad();
	}

	public static void UpisiBrojSlusalicaZaOtkljucavanje (int grad, int broj) {
		PlayerPrefs.SetInt("slusaliceZaGrad" + grad, broj);
	}

	public static void UpisiBrojNivoaUGradu (int grad, int broj) {
		PlayerPrefs.SetInt("nivoaUGradu" + grad, broj);
	}

	public static void OtkljucajGrad (int grad) {
		PlayerPrefs.SetInt("otkljucanGrad" + grad, 1);
	}

	public static bool ProcitajDaLiJeGradOtkljucan (int grad) {
		return PlayerPrefs.GetInt("otkljucanGrad" + grad) == 1;
	}

	// Level 0 is always open; level n opens once level n-1 is finished.
	public static void ProcitajRezultatNivoa (int grad, int nivo, out bool otkljucan, out bool srce, out bool slusalice, out bool dodatno) {
		// Level 2 of city 1 opens once predjen1_1 exists. A flag that was never saved reads 0, so
		// it is false.
		otkljucan = nivo == 0 || PlayerPrefs.HasKey(Kljuc(grad, nivo - 1, "predjen"));
		srce = PlayerPrefs.GetInt(Kljuc(grad, nivo, "srce")) == 1;
		slusalice = PlayerPrefs.GetInt(Kljuc(grad, nivo, "slusalice")) == 1;
		dodatno = PlayerPrefs.GetInt(Kljuc(grad, nivo, "dodatno")) == 1;
	}

	public static int ProcitajNajboljiRezultat () {
		return PlayerPrefs.GetInt(Kljuc(ProcitajPoslednjiIgraniGrad(), PlayerPrefs.GetInt("nivo"), "rezultat"));
	}

	// False after the city's last level.
	public static bool UpisiGradINivoSledeci () {
		// With nivoaUGradu0 at 2: from level 0 the next is 1, which is saved and true comes back.
		// From level 1 the next would be 2, so nothing changes and false comes back. Without a
		// saved count, every call gives false.
		int nivo = PlayerPrefs.GetInt("nivo") + 1;
		if (nivo >= PlayerPrefs.GetInt("nivoaUGradu" + ProcitajPoslednjiIgraniGrad())) return false;
		PlayerPrefs.SetInt("nivo", nivo);
		return true;
	}

	// Keeps the larger of the saved and the new value for the level being played.
	static void Vise (string sta, int broj) {
		string k = Kljuc(ProcitajPoslednjiIgraniGrad(), PlayerPrefs.GetInt("nivo"), sta);
		// Missing keys read 0, so a false flag or a score of 0 writes nothing, and a saved best
		// never drops.
		if (broj > PlayerPrefs.GetInt(k)) PlayerPrefs.SetInt(k, broj);
	}

	public static void UpisiRezultatNivoa (bool srce, bool slusalice, bool dodatno, int rezultat, int brojSlusalica) {
		Vise("predjen", 1);
		Vise("srce", srce ? 1 : 0);
		Vise("slusalice", slusalice ? 1 : 0);
		Vise("dodatno", dodatno ? 1 : 0);
		Vise("rezultat", rezultat);
		Vise("brojSlusalica", brojSlusalica);
		int skupljeno = ProcitajBrojSlusalica();
		// Scans cities from 0 until one has no saved threshold. A city is only ever unlocked here,
		// never locked again.
		for (int g = 0; PlayerPrefs.HasKey("slusaliceZaGrad" + g); g++)
			if (skupljeno >= PlayerPrefs.GetInt("slusaliceZaGrad" + g)) OtkljucajGrad(g);
	}

	// Best headphones count of every level of every city.
	public static int ProcitajBrojSlusalica () {
		int broj = 0;
		// Walks consecutive cities that have a saved level count and adds up each level's best
		// headphones count.
		for (int g = 0; PlayerPrefs.HasKey("nivoaUGradu" + g); g++)
			for (int n = 0; n < PlayerPrefs.GetInt("nivoaUGradu" + g); n++)
				broj += PlayerPrefs.GetInt(Kljuc(g, n, "brojSlusalica"));
		return broj;
	}
}
