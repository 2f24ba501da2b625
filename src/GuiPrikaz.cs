using UnityEngine;
using UnityEngine.UI;

public class GuiPrikaz : MonoBehaviour
{
    [HideInInspector]
    public Igra igraSkript;
    private MeniZavrsni meniZavrsniSkript;
    private Igrac igracSkript;
    public GameObject porukaObj;
    private Text porukaTekst;
    public GameObject objZiv;
    private Text txZiv;
    public GameObject objVredNagr;
    private Text txVredNagr;
    public GameObject objNagr;
    private Text txNagr;
    public GameObject objNivo;
    private Text txNivo;
    public GameObject meniPauza;
    public GameObject meniGreska;
    public GameObject meniVideo;
    public GameObject meniKraj;
    public GameObject meniZavrsni;
    public GameObject dodatakZaMeniZvukIMuzika;
    public GameObject meniPomoc;
    public GameObject dugmeZvukUkljucen;
    public GameObject dugmeZvukIskljucen;
    public GameObject dugmeMuzikaUkljucena;
    public GameObject dugmeMuzikaIskljucena;
    private bool igraTece = true;
    public bool dugmadAktivna = true;


    private void Awake()
    {

        // Zapamti komponente teksta.
        txZiv = objZiv.GetComponent<Text>();
        txVredNagr = objVredNagr.GetComponent<Text>();
        txNagr = objNagr.GetComponent<Text>();
        porukaTekst = porukaObj.GetComponent<Text>();
        if (objNivo)
        {
            txNivo = objNivo.GetComponent<Text>();
            // The label is characters 5 to 7 of the loaded scene's name, so every scene that has
            // objNivo needs a name of at least 8 characters. A shorter name makes Substring throw.
            txNivo.text = Application.loadedLevelName.Substring(5, 3);
        }

        // Zapamti igru i omoguci igri da koristi ovaj skript.
        igraSkript = Igra.igraSkript;
        // This needs Igra.Awake to have already run, because Igra.igraSkript is only set there.
        // Without that, this line throws a null reference.
        igraSkript.guiSkript = this;

        // Zapamti skripte za meni za kraj kad zavrsi nivo.
        meniZavrsniSkript = meniZavrsni.GetComponent<MeniZavrsni>();
        // The end-of-level menu gets its reference to this script here, in Awake, before any Start
        // runs.
        meniZavrsniSkript.guiSkript = this;
    }


    // Za debag.
    public void IspisPoruke(string poruka)
    {
    }


    private void Start()
    {
        // Omoguci ovoj klasi da koristi igraca.
        igracSkript = Igra.igraSkript.igracSkript;

        // Postavljanje ikona Muzika i Zvuk.
        if (Zvucnici.zvucniciSkript.MuzikaUkljucena())
        {
            dugmeMuzikaUkljucena.SetActive(true);
            dugmeMuzikaIskljucena.SetActive(false);
        }
        else
        {
            dugmeMuzikaUkljucena.SetActive(false);
            dugmeMuzikaIskljucena.SetActive(true);
        }

        if (Zvucnici.zvucniciSkript.ZvukUkljucen())
        {
            dugmeZvukUkljucen.SetActive(true);
            dugmeZvukIskljucen.SetActive(false);
        }
        else
        {
            dugmeZvukUkljucen.SetActive(false);
            dugmeZvukIskljucen.SetActive(true);
        }
    }


    // Ažuriraj prikaz života.
    public void AzurirajZivote(int zivota)
    {
        txZiv.text = "x" + zivota;
    }


    // Ažuriraj prikaz vrednih nagrada.
    public void AzurirajVredneNagrade(int vrednihNagrada, int ukupnoVrednihNagrada)
    {
        txVredNagr.text = vrednihNagrada + "/" + ukupnoVrednihNagrada;
    }


    // Ažuriraj prikaz nagrada.
    public void AzurirajNagrade(int nagrada, int ukupnoNagrada)
    {
        txNagr.text = nagrada + "/" + ukupnoNagrada;
    }


    // Pokreće paneo sa opcijama da se odpauzira.
    public void Odpauziraj()
    {
        // Clearing the pause flag lets MinimizujAkcija pause the game again later.
        igraTece = true;
        meniPauza.SetActive(false);
        dodatakZaMeniZvukIMuzika.SetActive(false);
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);
        igraSkript.Odpauziraj();
    }

    #region Gui dugmad.

    // Poziva se kad se klikne dugme Gledaj Video.
    public void GledajVideoAkcija()
    {
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);
        if (Igra.igraSkript.apodil.VideoReklamaUcitana())
        {
            IspisPoruke("Video pustam.");
            Igra.igraSkript.apodil.PrikaziVideoReklamu();
        }
        else
        {
            IspisPoruke("Video nije ucitan.");
        }
    }


    // Ovde se zove logika kad korisnik je odgledao video reklamu.
    public void VideoOdgledan()
    {
        IspisPoruke("Video odgledan.");

        igraTece = true;
        // The video menu is hidden here. Igra then adds the life and revives the player.
        meniVideo.SetActive(false);
        dodatakZaMeniZvukIMuzika.SetActive(false);
        Igra.igraSkript.OdgledaoVideo();
    }


    /// <summary>
    /// This is static, so it carries over when the next level loads. That makes the full-screen ad
    /// alternate across levels: show on one, skip on the next.
    /// </summary>
    private static bool reklamaVelikaProsliPutPrikazana = false;

    // Poziva se kad se klikne dugme Nastavi.
    public void PrikaziVelikuReklamuPreSledecegNivoaAkcija()
    {
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);

        // Poziva se skoro svaki prelazak na sledeci nivo ali da ne bi previsa cesto bila reklama prikazivana,
        // na presko paljenje reklame omoguceni korisniku da prvi put prikaze, drugi put ide na sledeci nivo.

        if (Igra.igraSkript.apodil.VelikaReklamaUcitana())
        {
            if (!reklamaVelikaProsliPutPrikazana)
            {
                reklamaVelikaProsliPutPrikazana = true;
                IspisPoruke("Veliku pustam.");
                // The level does not advance here. Moving on is left to
                // ReklamaVelikaPreSledecegNivoaPrikazanaIZatvorena.
                Igra.igraSkript.apodil.PrikaziVelikuReklamu();
            }
            else
            {
                // This is the skipped turn. Resetting the flag means the next loaded ad is shown
                // again.
                reklamaVelikaProsliPutPrikazana = false;
                IdiNaSledeciNivoAkcija();
            }
        }
        else
        {
            // Ispravi sledeći put da na prvi put se pusti reklama.
            reklamaVelikaProsliPutPrikazana = false;
            IspisPoruke("VelikaReklama nije ucitana.");
            IdiNaSledeciNivoAkcija();
        }
    }

    // Ovde se zove logika kad reklama biva prikazana i zatvorena.
    public void ReklamaVelikaPreSledecegNivoaPrikazanaIZatvorena()
    {
        IspisPoruke("Velika prikazana i zatvorena.");
        IdiNaSledeciNivoAkcija();
    }


    // Restartuje nivo.
    public void RestartAkcija()
    {
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);
        igraSkript.Restart();
    }


    // Pauzira nivo, ispisuje pauza panel.
    public void PauzirajAkcija()
    {
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);
        igraSkript.Pauziraj();
        MeniPauza();
    }


    // Klikom na igra se zaustavlja ako se igra i ispisuje meni.
    public void MinimizujAkcija()
    {
        // igraTece is false while any menu is up. Without this guard, a minimize during death or
        // end screens would stack the pause menu on top of them.
        if (igraTece)
        {
            igraSkript.Pauziraj();
            MeniPauza();
        }
    }


    // Poziva se kad se klikne dugme Ubrzavanje.
    public void UbrzajAkcija()
    {
        // dugmadAktivna is false while the game is paused, stopped after a death, or finished.
        // Input is ignored until Odpauziraj or Vaskrsni sets it back.
        if (dugmadAktivna)
        {
            igracSkript.Ubrzaj();
        }
    }

    // Poziva se kad se klikne dugme Skakanje.
    public void SkociAkcija()
    {
        if (dugmadAktivna)
        {
            igracSkript.Skoci();
        }
    }

    #endregion


    #region Ekranski meniji.

    /// <summary>
    /// Every menu clears igraTece so MinimizujAkcija leaves it alone. Only MeniZavrsni leaves the
    /// sound and music panel hidden.
    /// </summary>
    public void MeniPauza()
    {
        igraTece = false;
        meniPauza.SetActive(true);
        dodatakZaMeniZvukIMuzika.SetActive(true);
    }
    public void MeniSmrt()
    {
        igraTece = false;
        meniGreska.SetActive(true);
        dodatakZaMeniZvukIMuzika.SetActive(true);
    }
    public void MeniVideo()
    {
        igraTece = false;
        meniVideo.SetActive(true);
        dodatakZaMeniZvukIMuzika.SetActive(true);
    }
    public void MeniKraj()
    {
        igraTece = false;
        meniKraj.SetActive(true);
        dodatakZaMeniZvukIMuzika.SetActive(true);
    }
    public void MeniPomocAkcija(bool uklj)
    {
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);
        meniPomoc.SetActive(uklj);
    }
    public void MeniZavrsni()
    {
        igraTece = false;
        meniZavrsni.SetActive(true);
        // The score is computed and shown at the same moment the final menu opens.
        ZavrsniEkran();
    }

    #endregion


    #region Ostale akcije.

    // Poziva se kad se klikne dugme Izađi iz igre i ide u Glavni meni.
    public void IzadjiIzIgreUGlavniMeni()
    {
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);
        Application.LoadLevel(0);
    }


    // Poziva se kad se klikne dugme Nastavi.
    public void IdiNaSledeciNivoAkcija()
    {
        Debug.Log("klik sledeci");
        // Ako nije poslednji
        if (Application.loadedLevel < Application.levelCount - 1)
        {
            if (RezultatiPamcenje.UpisiGradINivoSledeci())
            {
                Application.LoadLevel(Application.loadedLevel + 1);
            }
            else
            {
                Application.LoadLevel(0);
            }
        }
        else
        {
            Application.LoadLevel(0);
        }
    }


    public void SkokZvuk() { Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.Skok); }
    public void PrizemljenjeZvuk() { Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.Prizemljenje); }
    public void ZivotUzetZvuk() { Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.Kacket); }
    public void NagradaUzetaZvuk() { Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.Sprej); }
    public void VrednaNagradaUzetaZvuk() { Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.Slusalice); }
    public void KontrolnaTackaZvuk() { Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.KontrolnaTacka); }
    public void SmrtZvuk() { Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.Smrt); }
    public void UskrsniceZvuk() { Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.Uskrsnuce); }
    public void KrajIgreZvuk() { Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.KrajIgre); }

    #endregion


    #region Zvuk i muzika aktiviranje i deaktiviranje

    public void ZvukSeCujeAkcija()
    {
        // Sound is switched on before the click is played. The click therefore goes through the
        // new setting.
        Zvucnici.zvucniciSkript.ZvukUkljuci();
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);

        dugmeZvukUkljucen.SetActive(true);
        dugmeZvukIskljucen.SetActive(false);
    }
    public void ZvukSeNeCujeAkcija()
    {
        Zvucnici.zvucniciSkript.ZvukIskljuci();
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.Iskljuci);

        dugmeZvukUkljucen.SetActive(false);
        dugmeZvukIskljucen.SetActive(true);
    }
    public void MuzikaSeCujeAkcija()
    {
        Zvucnici.zvucniciSkript.MuzikaUkljuci();
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);

        dugmeMuzikaUkljucena.SetActive(true);
        dugmeMuzikaIskljucena.SetActive(false);
    }
    public void MuzikaSeNeCujeAkcija()
    {
        Zvucnici.zvucniciSkript.MuzikaIskljuci();
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.Iskljuci);

        dugmeMuzikaUkljucena.SetActive(false);
        dugmeMuzikaIskljucena.SetActive(true);
    }

    #endregion


    private void ZavrsniEkran()
    {
        // Racunanje rezultata.
        // Posto se smatra da je igrac nastradao ako je pao sa nivoa pa zbog toga ako je to bilo
        // samo jednom onda mu se ne dodeljuju sve preostale nagrade na kraju.
        int rez = igraSkript.nagrada * 200 + igraSkript.vrednihNagrada * 1000 + (igraSkript.nastradaoBarJednom ? 0 : 5000);

        // Ispisivanje na panelu rezultata.
        meniZavrsniSkript.PrikazRezultata(
            igraSkript.vrednihNagrada == Igra.vrednihNagradaUkupno, // Da li je skupio sve vredne nagrade u nivou?
            !igraSkript.nastradaoBarJednom, // Nije nastradao nijednom.
            igraSkript.nagrada + 2 >= Igra.nagradaUkupno, // Skupio skoro sve nagrade u nivou? (-2 jer se oduzimaju 2. nagrade od Get Me Out [Foo Fighters i David Guetta]).
            rez, // Rezultat.
                                                          // Najbolji rezultat.
            RezultatiPamcenje.ProcitajNajboljiRezultat()
            );
    }

}
