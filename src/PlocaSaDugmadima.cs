/*
 * Lets the player drag a board sideways with the pointer and press city buttons on it.
 * KursorStisnut must come first: it records the pointer, the board's start position and any button
 * under the pointer, and sets the flag that KursorDrzan and KursorPusten check. On release, the
 * board is flung at the last pointer speed, capped at maksimalnaBrzinaPloce. A short press on a
 * button that was already in place activates it. Any other release starts PostavljanjeNaMesto,
 * which waits for the board to slow, then glides its x onto the button's offset or onto the
 * nearest fixed slot.
 */
using UnityEngine;
using System.Collections;

public class PlocaSaDugmadima : KursorObjekat {

    public float maksimalnaBrzinaPloce = 20;
    /// <summary>
    /// Largest distance, in world units, the board may move between press and release for the press
    /// to still count as a button touch.
    /// </summary>
    public float daljinaZaAktiviranjeDugmeta = 1.5f;
    public float brzinaZaPostavljanje = 5;
    /// <summary>
    /// Length in seconds of the final glide onto the target x.
    /// </summary>
    public float vremeZaPostavljanjeNaMesto = 0.3f;

    private bool plocaDrzana;
    private bool dugmeDrzano;
    private Vector2 tacka;
    private Vector2 pocetnaPozicijaPloce;
    private bool dugmeBiloNaMestu;
    private Grad dugmeSkript;

    /// <summary>
    /// Picks the snap target: true aligns the held button using its offset, false uses the nearest
    /// of the fixed slots -15, -5, 5 and 15.
    /// </summary>
    private bool staviDaBudeGlavno;

    private Transform tra;
    private Rigidbody2D rig;
    // Use this for initialization

	void Awake () {
        tra = gameObject.GetComponent<Transform>();
        rig = gameObject.GetComponent<Rigidbody2D>();
        // Kinematic from the start, so physics moves the board only after a release makes it
        // dynamic.
        rig.isKinematic = true;
        dugmeSkript = null;
        pocetnaPozicijaPloce = Vector2.zero;
	}

    void Update()
    {
        if (plocaDrzana && !Input.GetMouseButtonUp(0))
        {
        }
    }

    public override void KursorStisnut(Vector3 pozicijaKursoraUProstoru)
    {
        // A running snap would fight the drag, so it is stopped and the body is held still.
        StopCoroutine("PostavljanjeNaMesto");
        rig.velocity = Vector2.zero;
        rig.isKinematic = true;
        plocaDrzana = true;
        tacka = pozicijaKursoraUProstoru;
        pocetnaPozicijaPloce = tra.position;

        // A city button under the pointer is noted, as MisDodir does.
        RaycastHit2D[] ho = new RaycastHit2D[2];
        // A zero direction makes this a point query; at most two hits are stored, and a later
        // tagged hit overwrites an earlier one.
        Physics2D.RaycastNonAlloc(tacka, Vector2.zero, ho);
        dugmeSkript = null;
        foreach (RaycastHit2D h in ho)
        {
            if (h.collider != null && h.collider.CompareTag("DugmeNaPloci"))
            {
                dugmeSkript = h.collider.GetComponent<Grad>();
            }
        }
        // Unity's Object-to-bool conversion is true only when a Grad was found.
        dugmeDrzano = dugmeSkript;
        if (dugmeDrzano)
        {
            dugmeSkript.DugmeStisnuto();
            // Read at press time, so the release decision uses the button's state from before the
            // drag.
            dugmeBiloNaMestu = dugmeSkript.DugmeNaMestu();
        }
    }

    public override void KursorDrzan(Vector3 pozicijaKursoraUProstoru)
    {
        if (plocaDrzana)
        {
            // The board moves sideways with the pointer since the last sample.
            Vector2 tackaStara = tacka;
            tacka = pozicijaKursoraUProstoru;
            Vector3 pozicija = tra.position;
            pozicija.x += tacka.x - tackaStara.x;
            tra.position = pozicija;
        }
    }

    public override void KursorPusten(Vector3 pozicijaKursoraUProstoru)
    {
        if (plocaDrzana)
        {
            Vector2 tackaStara = tacka;
            tacka = pozicijaKursoraUProstoru;

            // Speed from the last pointer step, for example a 0.5 move over a 0.02 s frame gives
            // 25, which is then capped to 20.
            Vector2 brzina = (tacka - tackaStara) / Time.deltaTime;
            brzina.y = 0;

            if (brzina.x > maksimalnaBrzinaPloce)
            {
                brzina.x = maksimalnaBrzinaPloce;
            }
            else if (brzina.x < -maksimalnaBrzinaPloce)
            {
                brzina.x = -maksimalnaBrzinaPloce;
            }

            rig.isKinematic = false;
            rig.velocity = brzina;
            plocaDrzana = false;

            if (dugmeDrzano)
            {
                // Measured right after the velocity is set, before physics has moved the board, so
                // it reflects only the drag.
                if (Vector2.Distance( pocetnaPozicijaPloce, tra.position) < 
                    daljinaZaAktiviranjeDugmeta )
                {
                    Debug.Log("bilo na mestu " + dugmeBiloNaMestu);
                    if (dugmeBiloNaMestu)
                    {
                        // No snap starts on this path, so the board keeps its release velocity.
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
                    dugmeSkript.DugmePusteno();
                    staviDaBudeGlavno = false;
                    StartCoroutine("PostavljanjeNaMesto");
                }
                dugmeDrzano = false;
            }
            else
            {
                staviDaBudeGlavno = false;
                StartCoroutine("PostavljanjeNaMesto");
            }
        }
    }

    private IEnumerator PostavljanjeNaMesto()
    {
        // Waits until the x speed is within brzinaZaPostavljanje of zero.
        while(rig.velocity.x > brzinaZaPostavljanje || rig.velocity.x < -brzinaZaPostavljanje)
        {
            yield return null;
        }

        rig.velocity = Vector2.zero;
        rig.isKinematic = true;
        
        float pocetnoVreme = Time.time;

        float pocetnoMesto = tra.position.x;

        float krajnjeMesto = 0;

        if (staviDaBudeGlavno)
        {
            krajnjeMesto = pocetnoMesto + dugmeSkript.PomerajZaGlavnoMesto().x;
        }
        else
        {
            // Example: a board stopped at x 7.3 falls below 10 and snaps to 5.
            if (pocetnoMesto < -10)
            {
                krajnjeMesto = -15;
            }
            else if (pocetnoMesto < 0)
            {
                krajnjeMesto = -5;
            }
            else if (pocetnoMesto < 10)
            {
                krajnjeMesto = 5;
            }
            else
            {
                krajnjeMesto = 15;
            }
        }
        

        float razlikaMesta = krajnjeMesto - pocetnoMesto;

        float napredak = 0;

        Vector2 pozicija = Vector2.zero;

        // Linear glide over time; from 7.3 to 5, at 0.15 s of 0.3 progress is 0.5 and x is 6.15. y
        // is held at 0.
        while ((napredak = (Time.time - pocetnoVreme) / vremeZaPostavljanjeNaMesto) < 1)
        {
            pozicija.x = pocetnoMesto + razlikaMesta * napredak;
            tra.position = pozicija;

            yield return null;
        }

        // Sets the exact target, because the loop exits before progress reaches 1.
        pozicija.x = krajnjeMesto;
        tra.position = pozicija;
    }
}
