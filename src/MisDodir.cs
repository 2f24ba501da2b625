/*
 * Drags the board ploca horizontally with the mouse through its SvaMesta script. A press on
 * plocaMaska starts a drag, and the board follows the pointer while the button is held. On release
 * the board is flung with the last frame's speed; PostavljanjeNaMesto then waits for it to slow
 * and glides it to the nearest stop at x -20, -10, 0, 10 or 20. A short press on a Grad counts as
 * a tap: a button already at x 0 opens its city, and any other is glided to x 0.
 */
using UnityEngine;
using System.Collections;

public class MisDodir : MonoBehaviour
{
    /// <summary>
    /// The glide starts once the board's x speed is within ±this value.
    /// </summary>
    public float brzinaZaPostavljanje = 5f; // brzina za postavljanje na mesto
    public float maksBrz = 20f; // maksimalna brzina bacanja
    /// <summary>
    /// If the board moves less than this distance during a press, the press counts as a tap on the
    /// held button.
    /// </summary>
    public float daljinaZaAktiviranjeDugmeta = 3f;
    public float vremeZaPostavljanjeNaMesto= 0.3f;
    public LayerMask plocaMaska;
    public GameObject ploca;
    SvaMesta plocaSkript;
    bool plocaDrzana;
    bool dugmeBiloNaMestu = true;
    bool dugmeDrzano;
    Grad dugmeSkript;
    /// <summary>
    /// Set on release when a tapped off-center button should be brought to x 0; the coroutine reads
    /// and clears it.
    /// </summary>
    bool staviDaBudeGlavno;

    Vector2 pocetnaPozicijaPloce;
    /// <summary>
    /// Board position minus pointer position at the press, so the board keeps the grabbed point
    /// under the pointer while dragging.
    /// </summary>
    Vector2 razlikaPozicijaMisaIPloce;

    Camera kam;

    Vector2 tacka;

    void Awake()
    {
        kam = GetComponent<Camera>();
        plocaSkript = ploca.GetComponent<SvaMesta>();
        // Release speed divides by Time.deltaTime and the glide measures Time.time, so time is set
        // to run at normal speed.
        Time.timeScale = 1f;
    }

    void Start()
    {
        staviDaBudeGlavno = false;
    }

    void PostavljanjeNaMestoOdmah()
    {
        plocaSkript.PromeniBrzinu(Vector2.zero);
        plocaSkript.PromeniRigAkt(false);

        // Nearest stop, split at the midpoints: x -6.2 goes to -10, x 4.9 goes to 0 and x 16 goes
        // to 20.
        float mestoPloce = plocaSkript.Pozicija().x;
        float krajnjeMesto = 0f;
        if (mestoPloce < -15f)
        {
            krajnjeMesto = -20f;
        }
        else if (mestoPloce < -5f)
        {
            krajnjeMesto = -10f;
        }
        else if (mestoPloce < 5f)
        {
            krajnjeMesto = 0f;
        }
        else if (mestoPloce < 15f)
        {
            krajnjeMesto = 10f;
        }
        else
        {
            krajnjeMesto = 20f;
        }
        Vector2 pozicija = plocaSkript.Pozicija();
        pozicija.x = krajnjeMesto;
        plocaSkript.PromeniPoziciju(pozicija);
    }

    IEnumerator PostavljanjeNaMesto()
    {
        while (plocaSkript.Brzina().x > brzinaZaPostavljanje || plocaSkript.Brzina().x < -brzinaZaPostavljanje)
        {
            yield return null;
        }

        plocaSkript.PromeniBrzinu(Vector2.zero);
        plocaSkript.PromeniRigAkt(false);

        float pocetnoVreme = Time.time;
        float pocetnoMesto = plocaSkript.Pozicija().x;
        float krajnjeMesto = 0f;

        if (staviDaBudeGlavno)
        {
            // A tapped button is brought to x 0: with the board at 3 and the button at world x
            // 7.5, the target is 3 - 7.5 = -4.5, which need not be a stop.
            krajnjeMesto = pocetnoMesto + dugmeSkript.PomerajZaGlavnoMesto().x;
            staviDaBudeGlavno = false;
        }
        else if (pocetnoMesto < -15f)
        {
            krajnjeMesto = -20f;
        }
        else if (pocetnoMesto < -5f)
        {
            krajnjeMesto = -10f;
        }
        else if (pocetnoMesto < 5f)
        {
            krajnjeMesto = 0f;
        }
        else if (pocetnoMesto < 15f)
        {
            krajnjeMesto = 10f;
        }
        else
        {
            krajnjeMesto = 20f;
        }

        float razlikaMesta = krajnjeMesto - pocetnoMesto;
        float napredak = 0f;
        Vector2 pozicija = plocaSkript.Pozicija();
        while (napredak < 1)
        {
            pozicija.x = pocetnoMesto + razlikaMesta * napredak;
            plocaSkript.PromeniPoziciju(pozicija);
            yield return null;
            // Progress comes from elapsed time, so the glide lasts about
            // vremeZaPostavljanjeNaMesto at any frame rate; 0.15 s into 0.3 s puts the board
            // halfway. Progress can pass 1, so the exact placement after the loop finishes the
            // move.
            napredak = (Time.time - pocetnoVreme) / vremeZaPostavljanjeNaMesto;
        }

        pozicija.x = krajnjeMesto;
        plocaSkript.PromeniPoziciju(pozicija);
    }

    void Update()
    {
        if (plocaDrzana)
        {
            if (Input.GetMouseButtonUp(0))
            {
                Vector2 prethodnaTacka = tacka;
                tacka = kam.ScreenToWorldPoint(Input.mousePosition);

                // Speed from the last frame's movement: 0.5 units in a 0.02 s frame gives 25,
                // which the default maksBrz clamps to 20.
                Vector2 newBrzina = (tacka - prethodnaTacka) / Time.deltaTime;
                newBrzina.y = 0f;

                if (newBrzina.x > maksBrz)
                {
                    newBrzina.x = maksBrz;
                }
                else if (newBrzina.x < -maksBrz)
                {
                    newBrzina.x = -maksBrz;
                }
                plocaSkript.PromeniRigAkt(true);
                plocaSkript.PromeniBrzinu(newBrzina);

                if (dugmeDrzano)
                {
                    float rastojanjeDugmeta = Vector2.Distance(pocetnaPozicijaPloce, plocaSkript.Pozicija());
                    if (rastojanjeDugmeta < daljinaZaAktiviranjeDugmeta)
                    {
                        // A tap on a button already at x 0 snaps the board and opens the city; a
                        // tap on an off-center button glides it to x 0.
                        if (dugmeBiloNaMestu)
                        {
                            PostavljanjeNaMestoOdmah();
                            dugmeSkript.DugmeAktivirano();
                        }
                        else
                        {
                            dugmeSkript.DugmePusteno();
                            staviDaBudeGlavno = true;
                            StartCoroutine("PostavljanjeNaMesto");
                        }
                        
                    }
                    else
                    {
                        // The board moved too far for a tap, so the button is released and the
                        // board goes to the nearest stop.
                        dugmeSkript.DugmePusteno();
                        staviDaBudeGlavno = false;
                        StartCoroutine("PostavljanjeNaMesto");
                    }
                }
                else
                {
                    staviDaBudeGlavno = false;
                    StartCoroutine("PostavljanjeNaMesto");
                }
                
                plocaDrzana = false;
                dugmeDrzano = false;
            }
            else
            {
                tacka = kam.ScreenToWorldPoint(Input.mousePosition);
                Vector2 nove = tacka + razlikaPozicijaMisaIPloce;
                nove.y = plocaSkript.Pozicija().y;

                // Example: a pointer at x 28 with zero offset puts the board at the 25 limit, and
                // y stays where it was.
                if (nove.x > 25f)
                {
                    nove.x = 25f;
                }
                else if (nove.x < -25f)
                {
                    nove.x = -25f;
                }
                plocaSkript.PromeniPoziciju(nove);
            }
            
        }
        else if (Input.GetMouseButtonDown(0))
        {
            tacka = kam.ScreenToWorldPoint(Input.mousePosition);
           
            // Two slots are used because the board and a button on it can both lie under the
            // point. A tagged hit in either slot selects the button, and the second slot wins if
            // both are tagged.
            RaycastHit2D[] ho = new RaycastHit2D[2];
            Physics2D.RaycastNonAlloc(tacka, Vector2.zero, ho, Mathf.Infinity, plocaMaska);

            // Cleared so that a press on bare board does not reuse the previous button.
            dugmeSkript = null;
            if (ho[0].collider != null)
            {
                plocaDrzana = true;
                if (ho[0].collider.gameObject.CompareTag("DugmeNaPloci"))
                {
                    dugmeSkript = ho[0].collider.GetComponent<Grad>();
                }
            }
            if (ho[1].collider != null)
            {
                plocaDrzana = true;

                if (ho[1].collider.gameObject.CompareTag("DugmeNaPloci"))
                {
                    dugmeSkript = ho[1].collider.GetComponent<Grad>();
                }
            }
            if (plocaDrzana)
            {
                if (dugmeSkript)
                {
                    dugmeDrzano = true;
                    dugmeSkript.DugmeStisnuto();
                    // Recorded at the press because on release it decides between opening the city
                    // and moving the button to x 0.
                    dugmeBiloNaMestu = dugmeSkript.DugmeNaMestu();
                }

                // Ends any glide in progress; stopping by name works because every StartCoroutine
                // call here uses the same name string.
                StopCoroutine("PostavljanjeNaMesto");
                plocaSkript.PromeniRigAkt(false);

                pocetnaPozicijaPloce = plocaSkript.Pozicija();
                razlikaPozicijaMisaIPloce = plocaSkript.Pozicija() - tacka;
            }
        }
    }
}
