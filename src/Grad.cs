/*
 * A city button on the scrolling board. Awake registers its unlock cost and level count with
 * RezultatiPamcenje, decides whether the city is unlocked, and shows either its levels or a lock
 * with progress toward brojSlusalicaZaOtkljucavanje. MisDodir uses DugmeNaMestu and
 * PomerajZaGlavnoMesto to learn whether the button sits at x 0 and how far to move the board.
 * MisDodir also calls the press, release and activate methods, and activating opens this city's
 * level board through PrelasciMenija.
 */
using UnityEngine;
using UnityEngine.UI;

public class Grad : MonoBehaviour
{
    public int redniBrojGrada; // journey 
    public int brojSlusalicaZaOtkljucavanje;
    public GameObject gradOtkljucanNivoi;
    public GameObject gradZakljucanPoruka;
    bool otkljucan;

    public Color bojaNediranogDugmeta; // normal state
    public Color bojaStisnutogDugmeta; // destination state
    public Color bojaAktiviranogDugmeta; // land on journey color

    public GameObject deteSlika; // child icon on journey button
    public GameObject tabla; // board

    Transform tra;
    SpriteRenderer spr;

	void Awake()
    {
        tra = transform;
        spr = deteSlika.GetComponent<SpriteRenderer>();

        RezultatiPamcenje.UpisiBrojSlusalicaZaOtkljucavanje(redniBrojGrada, brojSlusalicaZaOtkljucavanje);
        RezultatiPamcenje.UpisiBrojNivoaUGradu(redniBrojGrada, PrebrojNivoe());

        int brojSlusalicaSkupljeno = RezultatiPamcenje.ProcitajBrojSlusalica();

        // City 0 is unlocked unconditionally and recorded as such; any other city only reads its
        // saved state.
        if (redniBrojGrada == 0)
        {
            RezultatiPamcenje.OtkljucajGrad(redniBrojGrada);
            otkljucan = true;
        }
        else
        {
            if (RezultatiPamcenje.ProcitajDaLiJeGradOtkljucan(redniBrojGrada))
                otkljucan = true;
        }

        // The child named Zakljucano must exist, since Find returning null would make this line
        // throw.
        transform.Find("Zakljucano").gameObject.SetActive(!otkljucan);
        gradOtkljucanNivoi.SetActive(otkljucan);
        gradZakljucanPoruka.SetActive(false);

        if (!otkljucan)
        {
            Transform pos = gradZakljucanPoruka.transform;
            pos.Find("BrojSkupljenihSlusalica").GetComponent<Text>().text = brojSlusalicaSkupljeno + "/" + brojSlusalicaZaOtkljucavanje;
            // Example: 3 collected of 10 needed shows 3/10 and a fill of 0.3.
            pos.Find("NapredakLinija").GetComponent<Image>().fillAmount = (float)brojSlusalicaSkupljeno / brojSlusalicaZaOtkljucavanje;
        }
    }

	void Start()
    {
        // Needs PrelasciMenija.prelasciMenijaSkript, which PrelasciMenija sets in its Awake.
        if (RezultatiPamcenje.IgraniGradMozda (redniBrojGrada)) {
            PrelasciMenija.prelasciMenijaSkript.PrikazNivoaNaPocetku(tabla);
        }
    }

    int PrebrojNivoe()
    {
        int ukupanBroj = 0;
        Transform pos = gradOtkljucanNivoi.transform;
        // Only direct children tagged Nivo are counted.
        for (int i = 0; i < pos.childCount; i++)
        {
            if (pos.GetChild(i).CompareTag("Nivo")) ukupanBroj += 1;
        }
        return ukupanBroj;
    }

    public bool DugmeNaMestu()
    {
        // True when the button's world x is within ±0.0001 of 0; y is ignored.
        return (tra.position.x < 0.0001f && tra.position.x > -0.0001f);
    }

    public Vector2 PomerajZaGlavnoMesto()
    {
        // The move that brings the button to the origin, with z dropped: a button at (7.5, 2)
        // gives (-7.5, -2).
        return -tra.position;
    }

    public void DugmeStisnuto()
    {
        spr.material.color = bojaStisnutogDugmeta;
    }

    public void DugmePusteno()
    {
        spr.material.color = bojaNediranogDugmeta;
    }

    public void DugmeAktivirano()
    {
        spr.material.color = bojaNediranogDugmeta;
        // A locked city passes its locked message so that it shows with the board; an unlocked
        // city passes null.
        PrelasciMenija.prelasciMenijaSkript.MeniIzborNivoaUkljuciGrad(tabla, otkljucan ? null : gradZakljucanPoruka);
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);
    }
}
