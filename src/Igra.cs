using UnityEngine;
using System.Collections;

public class Igra : MonoBehaviour
{
    /// <summary>
    /// These statics are set in Awake, and other scripts read them in their own Awake. Igra's Awake
    /// must therefore run before theirs.
    /// </summary>
    public static GameObject igra;
    public static Igra igraSkript;

    public int zivotaPocetnih;
    public int zivota;
    public static int vrednihNagradaUkupno;
    public int vrednihNagrada;
    public static int nagradaUkupno;
    public int nagrada;
    bool nastradaoAnimacija;

    public bool nastradaoBarJednom;
    bool dobioZivotJedanPre;


    // [HideInInspector] koristi se za component reference.
    // Ove sve klase spadaju u ovaj niz.
    [HideInInspector]
    public AppodealDemo apodil;
    [HideInInspector]
    public Igrac igracSkript;
    [HideInInspector]
    public GuiPrikaz guiSkript;
    [HideInInspector]
    public PozadinaKretanje pozadinaSkript;
    [HideInInspector]
    public Zvucnici zvucniciSkript;
    [HideInInspector]
    public PomeranjePozadineKamera kameraSkript;

    // Zapamti igru i dodelji je nekoj static property i dodaj igru na nju.
    private void Awake()
    {
        igra = gameObject;
        igraSkript = this;
        apodil = GetComponent<AppodealDemo>();
        // Static totals survive scene loads, so they are zeroed on every load, including Restart.
        vrednihNagradaUkupno = 0;
        nagradaUkupno = 0;
        zivota = zivotaPocetnih;
        nagrada = 0;
        vrednihNagrada = 0;
    }


    private IEnumerator Start()
    {
        // Omoguci da drugi deo Awake() svih objekata bude odradjen.
        // Probao je u Awake, nece. Evo ovde u Start mogu sve Awake()-ove da se urade,
        // pa tek posle ovde da idu Awake()-ovi drugih skripti.
        yield return null;

        // This runs one frame after Start begins. By then guiSkript, igracSkript and
        // pozadinaSkript are registered, and the totals are final.
        Azur();
        // Partikularni pocetak.
        Pocetak(pozadinaSkript.prviPocetak);
        // Postavljanje.
        igracSkript.NamestiVisinu(pozadinaSkript.prviPocetak.GetComponent<Pocetak>().pocetakYIgraca);
    }


    private void Azur()
    {
        guiSkript.AzurirajZivote(zivota);
        guiSkript.AzurirajNagrade(nagrada, nagradaUkupno);
        guiSkript.AzurirajVredneNagrade(vrednihNagrada, vrednihNagradaUkupno);
    }


    public void Skok() { guiSkript.SkokZvuk(); }


    public void Prizemljenje() { guiSkript.PrizemljenjeZvuk(); }


    public void ZivotUzet()
    {
        guiSkript.AzurirajZivote(++zivota);
        guiSkript.ZivotUzetZvuk();
    }


    public void NagradaUzeta()
    {
        guiSkript.AzurirajNagrade(++nagrada, nagradaUkupno);
        guiSkript.NagradaUzetaZvuk();
    }


    public void VrednaNagradaUzeta()
    {
        guiSkript.AzurirajVredneNagrade(++vrednihNagrada, vrednihNagradaUkupno);
        guiSkript.VrednaNagradaUzetaZvuk();
    }


    public void Uskrsnuce()
    {
        guiSkript.UskrsniceZvuk();
    }


    // Ispisuje metu nivoa i omogucava meni iza.
    public void KrajNivoa()
    {
        StartCoroutine(KrajNivoaPauza());
    }


    IEnumerator KrajNivoaPauza()
    {
        kameraSkript.Kraj();
        yield return new WaitForSeconds(1);
        guiSkript.MeniZavrsni();
        igracSkript.Zaustavi();
        pozadinaSkript.Zaustavi();
        guiSkript.dugmadAktivna = false;
    }


    // Reloaduj nivo od pocetka.
    public void Restart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }


    // Prelazi sa prethodnog poslednjeg pocetka i omogucava timu da pomeri igraca i pozadinu u odnosu na ovaj startpoint.
    GameObject poslednjiProdjeniPocetak;
    public void Pocetak(GameObject pocetak)
    {
        // Ako nije prvi pocetak.
        if (pocetak != pozadinaSkript.prviPocetak)
        {
            pocetak.GetComponent<Pocetak>().PrikaziNatpis();
            guiSkript.KontrolnaTackaZvuk();
        }

        poslednjiProdjeniPocetak = pocetak;
        // This is the state Vaskrsni returns to, so it must be stored each time a start point is
        // passed.
        pozadinaSkript.ZapamtiStanje();
    }


    // Izvrsava akciju.
    public void Nastradao()
    {
        // Hits during the death sequence are ignored, so one death costs exactly one life.
        if (!nastradaoAnimacija)
        {
            nastradaoBarJednom = true;
            StartCoroutine(NastradaoEnum());
        }
    }


    // Vrsi akcije za nastradavanje.
    IEnumerator NastradaoEnum()
    {
        nastradaoAnimacija = true;

        // Smanjenje broja zivota.
        guiSkript.AzurirajZivote(--zivota);
        // Zaustavlja sve.
        Zaustavi();
        // Obavestavanje uredjaja da vibrira.
        Handheld.Vibrate();

        // Efekta potresanja kamere.

        // Ako nema vise zivota.
        if (zivota == 0)
        {
            guiSkript.KrajIgreZvuk();
            yield return StartCoroutine(kameraSkript.UdarenEfekatEnum());
            // The video offer comes once per level load. dobioZivotJedanPre is not static, so it
            // clears on Restart.
            if (!dobioZivotJedanPre)
                guiSkript.MeniVideo();
            else
                guiSkript.MeniKraj();
        }
        // Ako ima.
        else
        {


            guiSkript.SmrtZvuk();
            yield return StartCoroutine(kameraSkript.UdarenEfekatEnum());
            // Idi na posledji prolazeni startpoint.
            Vaskrsni();
        }

        // With no lives left the player stays stopped. Only the menus continue play from here.
        nastradaoAnimacija = false;
    }



    // Zaustavlja sve.
    public void Pauziraj()
    {
        pozadinaSkript.Pauziraj();
        guiSkript.dugmadAktivna = false;
        igracSkript.Pauziraj();
    }


    // Zaustavlja sve.
    void Zaustavi()
    {
        pozadinaSkript.Zaustavi();
        guiSkript.dugmadAktivna = false;
        igracSkript.Zaustavi();
    }


    // Oslobadja od zaustavljanja sve.
    // Zajedno sa Pauziraj() ovo je kao bool nekakav.
    public void Odpauziraj()
    {
        pozadinaSkript.Odpauziraj();
        guiSkript.dugmadAktivna = true;
        igracSkript.Odpauziraj();
    }


    // Ide na startpoint trenutni i resetuje igraca na visinu pocetne platforme sa te startpointe.
    public void Vaskrsni()
    {
        // The buttons are switched back on, since Zaustavi turned them off.
        guiSkript.dugmadAktivna = true;
        pozadinaSkript.VratiNaZapamcenoStanje();

        igracSkript.NamestiVisinu(poslednjiProdjeniPocetak.GetComponent<Pocetak>().pocetakYIgraca);
        guiSkript.UskrsniceZvuk();
    }


    // Dodajem zivot.
    public void OdgledaoVideo()
    {
        // The life is added before reviving, so the count goes from 0 to 1.
        guiSkript.AzurirajZivote(++zivota);
        dobioZivotJedanPre = true;
        Vaskrsni();
    }
}
