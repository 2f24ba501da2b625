/*
 * A level tile on a city's board. Awake reads the saved result for this city and level from
 * RezultatiPamcenje and shows the lock and the two achievement marks; a tile with igriv false
 * stays locked and shows no marks. Otvori also runs on a mouse press, and it loads the level's
 * scene only while the lock is hidden.
 */
using UnityEngine;

public class Nivo : MonoBehaviour
{
    public int redniBrojGrada; // journey 
    public int redniBrojNivoa; // level
    public int redniBrojSceneNivoa; // application.loadlevel
    public bool igriv;
    bool otkljucan;

    GameObject katanac;
    GameObject postignuceSlusalice;
    GameObject postignuceSrce;

    void Awake()
    {
        katanac = transform.Find("NivoKatanac").gameObject;
        postignuceSlusalice = transform.Find("NivoPostignuceSlusalice").gameObject;
        postignuceSrce = transform.Find("NivoPostignuceZivot").gameObject;
        if (igriv)
        {
            bool postSrca;
            bool postSlus;
            bool dodatno;
            RezultatiPamcenje.ProcitajRezultatNivoa(redniBrojGrada, redniBrojNivoa, out otkljucan, out postSrca, out postSlus, out dodatno);

            katanac.SetActive(!otkljucan);
            postignuceSlusalice.SetActive(postSlus);
            postignuceSrce.SetActive(postSrca);
        }
        else
        {
            katanac.SetActive(true);
            postignuceSlusalice.SetActive(false);
            postignuceSrce.SetActive(false);
        }
    }

    public void Otvori()
    {
        // The lock's visibility is the only gate, so opening follows what Awake showed.
        if (!katanac.activeSelf)
        {
            PrelasciMenija.prelasciMenijaSkript.MeniIzborNivoa(false);
            // The city and level are recorded before the scene load is requested.
            RezultatiPamcenje.PripremaGradaINivoa(redniBrojGrada,redniBrojNivoa);
            Application.LoadLevel(redniBrojSceneNivoa);
            Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);
        }
    }

    void OnMouseDown()
    {
        Otvori();
    }
}
