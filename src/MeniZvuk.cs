/*
 * Keeps two pairs of buttons, one for sound and one for music, and shows exactly one of each pair
 * to match Zvucnici's current setting. Start syncs both pairs once. Each action method changes the
 * setting in Zvucnici, plays a feedback sound and swaps the visible button of its pair.
 */
using UnityEngine;

public class MeniZvuk : MonoBehaviour
{
    public GameObject dugmeZvukUkljucen;
    public GameObject dugmeZvukIskljucen;
    public GameObject dugmeMuzikaUkljucena;
    public GameObject dugmeMuzikaIskljucena;

    void Start()
    {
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

    /// <summary>
    /// Only plays the feedback sound; it changes no setting and no button.
    /// </summary>
    public void DugmeZvuk()
    {
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);
    }
    public void ZvukSeCujeAkcija()
    {
        // Order: the setting changes first, then the feedback sound plays, then the visible button
        // swaps.
        Zvucnici.zvucniciSkript.ZvukUkljuci();
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.IdiUkljuci);
        dugmeZvukUkljucen.SetActive(true);
        dugmeZvukIskljucen.SetActive(false);
    }
    public void ZvukSeNeCujeAkcija()
    {
        Zvucnici.zvucniciSkript.ZvukIskljuci();
        // Turning a setting off plays Iskljuci instead of IdiUkljuci.
        Zvucnici.zvucniciSkript.PustiZvuk(Zvucnici.Zvuci.Iskljuci);
        dugmeZvukUkljucen.SetActive(false);
        dugmeZvukIskljucen.SetActive(true);
    }
    public void MuzikaSeCujeAkcija()
    {
        // Same steps as the sound actions, applied to the music setting and the music pair.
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
}
