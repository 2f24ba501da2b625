/*
 * Controls the player's body and animator: jumping, speeding up, pausing and stopping the
 * Rigidbody2D, and reacting to ground and slider contact. It registers itself with the Igra
 * singleton in Awake, then takes the background script from Igra in Start for speed changes.
 * Pickups, deaths, checkpoints and level end are all passed on to Igra. The naPodlozi flag links
 * jumps to landings, so each landing is reported only once.
 */
using UnityEngine;

public class Igrac : MonoBehaviour
{

    Igra igraSkript;
    [HideInInspector]
    public GameObject mestoKamere;
    PozadinaKretanje pozadinaSkript;
    public Vector2 brzinaZaSkok;
    Vector2 brzinaPauzirana;

    Rigidbody2D rig;
    IspitivacPodloge skIP;
    Animator anIS;
    /// <summary>
    /// Animator parameter names are hashed once, so triggers and bools can be set without string
    /// lookups.
    /// </summary>
    int skok1Hes = Animator.StringToHash("Skok1");
    int skok2Hes = Animator.StringToHash("Skok2");
    int normalnoHes = Animator.StringToHash("Normalno");
    int ubrzavanjeHes = Animator.StringToHash("Ubrzavanje");
    int naPodloziBulHes = Animator.StringToHash("NaPodlozi");
    int naKlizacuBulHes = Animator.StringToHash("NaKlizacu");
    bool naPodlozi = true;
    bool naizm = true; // Naizmenicno slika skoci. 1 ili 2.


    private void Awake()
    {
        rig = GetComponent<Rigidbody2D>();
        mestoKamere = transform.Find("MestoKamere").gameObject;
        skIP = transform.Find("IspitivacPodloge").GetComponent<IspitivacPodloge>();
        anIS = transform.Find("IgracSlika 1").GetComponent<Animator>();

        // Relies on Igra.igraSkript already being set by Igra.Awake; writing itself back lets Igra
        // and GuiPrikaz reach the player.
        igraSkript = Igra.igraSkript;

        igraSkript.igracSkript = this;

        anIS.SetBool(naPodloziBulHes, true);
    }


    private void Start()
    {
        pozadinaSkript = igraSkript.pozadinaSkript;
    }


    // Namesta igraca da je na podlozi sa ovom visinom.
    public void NamestiVisinu(float visina)
    {
        // Igra calls this at start and on respawn, after Zaustavi has made the body kinematic and
        // disabled the animator, so both are turned back on and the old velocity is cleared before
        // y is set.
        rig.isKinematic = false;
        rig.velocity = Vector2.zero;

        Vector3 igraPoz = transform.position;
        igraPoz.y = visina;
        transform.position = igraPoz;

        anIS.enabled = true;
        // Stale jump and speed-up triggers are cleared so the animator goes to the normal state
        // instead of playing a queued jump.
        anIS.ResetTrigger(skok1Hes);
        anIS.ResetTrigger(skok2Hes);
        anIS.ResetTrigger(ubrzavanjeHes);
        anIS.SetBool(naKlizacuBulHes, false);
        anIS.SetTrigger(normalnoHes);

        pozadinaSkript.KoeficijentBrzinaJeZagarantovan(false);
    }

    // Ako je na podlozi.
    public void Ubrzaj()
    {
        // The background speeds up even in the air; only the animation depends on ground contact.
        pozadinaSkript.Ubrzaj();
        if (skIP.NaPodlozi())
        {
            anIS.SetTrigger(ubrzavanjeHes);
        }
    }


    public void Skoci()
    {
        if (skIP.NaPodlozi())
        {
            rig.velocity = brzinaZaSkok;
            anIS.ResetTrigger(normalnoHes);
            anIS.ResetTrigger(ubrzavanjeHes);
            anIS.SetBool(naKlizacuBulHes, false);
            // naizm alternates the jump animations: Skok1, then Skok2, then Skok1 again.
            if (naizm)
            {
                anIS.ResetTrigger(skok2Hes);
                anIS.SetTrigger(skok1Hes);
            }
            else
            {
                anIS.ResetTrigger(skok1Hes);
                anIS.SetTrigger(skok2Hes);
            }
            naizm = !naizm;


            igraSkript.Skok();

            pozadinaSkript.KoeficijentBrzinaJeZagarantovan(true);
            // Clearing the flag lets the next NaPodlozi call play the landing once.
            naPodlozi = false;
        }
    }

    // Pauzira iz GuiPrikaz.
    public void Pauziraj()
    {
        anIS.enabled = false;
        // The velocity saved here is what Odpauziraj restores.
        brzinaPauzirana = rig.velocity;
        rig.velocity = Vector2.zero;
        rig.isKinematic = true;
    }

    // Odpauzira iz GuiPrikaz.
    public void Odpauziraj()
    {
        anIS.enabled = true;
        rig.isKinematic = false;
        rig.velocity = brzinaPauzirana;
    }

    // Zaustavlja iz GuiPrikaz.
    public void Zaustavi()
    {
        // Unlike Pauziraj nothing is saved here; NamestiVisinu is what brings the body back after
        // a stop.
        anIS.enabled = false;
        rig.velocity = Vector2.zero;
        rig.isKinematic = true;
    }


    // Pristize dete za podlogu skipodloge.
    public void NaPodlozi()
    {
        // Skipped when already grounded, so repeated contact reports don't restart the landing
        // animation or sound.
        if (!naPodlozi) // Mozda i ne mora ovaj if da bude, al nek stoji samo za svaki slucaj.
        {
            anIS.SetTrigger(normalnoHes);
            anIS.ResetTrigger(skok1Hes);
            anIS.ResetTrigger(skok2Hes);
            anIS.ResetTrigger(ubrzavanjeHes);
            anIS.SetBool(naPodloziBulHes, true);

            igraSkript.Prizemljenje();

            naPodlozi = true;
        }
    }


    // Odnese dete od podloge skipodloge.
    public void NaPodloziNije()
    {
        anIS.SetBool(naPodloziBulHes, false);

        naPodlozi = false;
    }


    // Prizemljuje ga kako bi napravio zvuk ako je vec naprao skok na kacket.
    public void NaKlizacu()
    {
        anIS.SetBool(naKlizacuBulHes, true);
        igraSkript.Prizemljenje();
    }

    public void NaKlizacuNije()
    {
        anIS.SetBool(naKlizacuBulHes, false);
    }


    /// <summary>
    /// These members only forward to Igra, which updates counters, the GUI and sounds.
    /// </summary>
    public void ZivotUzet()
    {
        igraSkript.ZivotUzet();
    }

    public void NagradaUzeta()
    {
        igraSkript.NagradaUzeta();
    }

    public void VrednaNagradaUzeta()
    {
        igraSkript.VrednaNagradaUzeta();
    }

    public void Nastradao()
    {
        igraSkript.Nastradao();
    }

    public void Pocetak(GameObject pocetak)
    {
        igraSkript.Pocetak(pocetak);
    }

    public void Kraj()
    {
        igraSkript.KrajNivoa();
    }
}
