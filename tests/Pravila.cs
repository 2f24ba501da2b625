using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class Pravila : Osnova
{
    [Fact]
    public void RezultatiOtvarajuNivoePamteNajboljeIOtkljucavajuGradove()
    {
        // City 0 has two levels and city 1 one, and city 1 needs two headphones.
        RezultatiPamcenje.UpisiBrojNivoaUGradu(0, 2);
        RezultatiPamcenje.UpisiBrojNivoaUGradu(1, 1);
        RezultatiPamcenje.UpisiBrojSlusalicaZaOtkljucavanje(0, 0);
        RezultatiPamcenje.UpisiBrojSlusalicaZaOtkljucavanje(1, 2);
        RezultatiPamcenje.PripremaGradaINivoa(0, 0);
        RezultatiPamcenje.ProcitajRezultatNivoa(0, 1, out bool otkljucan, out _, out _, out _);
        Assert.False(otkljucan);

        // Two results for one level: the flags are combined and the higher score, 5000 over 3000,
        // is kept.
        RezultatiPamcenje.UpisiRezultatNivoa(true, true, false, 5000, 1);
        RezultatiPamcenje.UpisiRezultatNivoa(false, false, true, 3000, 0);
        RezultatiPamcenje.ProcitajRezultatNivoa(0, 0, out _, out bool srce, out bool slusalice, out bool dodatno);
        Assert.True(srce && slusalice && dodatno);
        Assert.Equal(5000, RezultatiPamcenje.ProcitajNajboljiRezultat());
        RezultatiPamcenje.ProcitajRezultatNivoa(0, 1, out otkljucan, out _, out _, out _);
        Assert.True(otkljucan);
        Assert.False(RezultatiPamcenje.ProcitajDaLiJeGradOtkljucan(1));

        Assert.True(RezultatiPamcenje.UpisiGradINivoSledeci());
        RezultatiPamcenje.UpisiRezultatNivoa(true, true, true, 100, 1);
        // One headphone from each city 0 level gives 2, which unlocks city 1.
        Assert.Equal(2, RezultatiPamcenje.ProcitajBrojSlusalica());
        Assert.True(RezultatiPamcenje.ProcitajDaLiJeGradOtkljucan(1));
        // This is false at the last level of city 0 even though city 1 is open.
        Assert.False(RezultatiPamcenje.UpisiGradINivoSledeci());
    }

    [Fact]
    public void PlocaCentriraDodirnutGradAPrevlacenjeGaNeOtvara()
    {
        Domacin.Pritisni("Igraj");
        // A tap on the city at x 10 centres the board there without opening it.
        Domacin.Klik(10, 3);
        Domacin.Cekaj(1);
        Assert.Contains("ploca x: 10", Ekran);
        Assert.Contains("MeniIzborDrzave", Ekran);

        // A drag of 30 from x 10 stops at the last city, x 20.
        Domacin.Prevuci(0, 3, 30, 3);
        Domacin.Cekaj(2);
        Assert.Contains("ploca x: 20", Ekran);
        Assert.Contains("MeniIzborDrzave", Ekran);
    }

    [Fact]
    public void UbrzanjeOpadaOsimPosleSkoka()
    {
        UdjiUNivo();
        PozadinaKretanje pozadina = Motor.Sve<PozadinaKretanje>()[0];
        Domacin.Pritisni("Ubrzaj");
        Domacin.Cekaj(1);
        // The boost decays, so after 1 s it is between 1.4 and 1.6.
        Assert.InRange(pozadina.koeficijent, 1.4f, 1.6f);
        Domacin.Pritisni("Skoci");
        float koeficijent = pozadina.koeficijent;
        Domacin.Cekaj(1);
        // After a jump the coefficient holds.
        Assert.Equal(koeficijent, pozadina.koeficijent);
    }

    [Fact]
    public void StaraPlocaSePrevlaciKrozKursorIStajeNaMesto()
    {
        GameObject kamera = new GameObject("KursorKamera");
        kamera.SetActive(false);
        kamera.AddComponent<Camera>();
        // Mask 1 << 20 matches layer 20 below.
        kamera.AddComponent<Kursor>().kursorObjekatMaska = 1 << 20;
        GameObject ploca = new GameObject("StaraPloca");
        ploca.SetActive(false);
        ploca.layer = 20;
        ploca.AddComponent<BoxCollider2D>().size = new Vector2(100, 4);
        Rigidbody2D rig = ploca.AddComponent<Rigidbody2D>();
        (rig.gravityScale, rig.drag) = (0, 3);
        ploca.AddComponent<PlocaSaDugmadima>();
        kamera.SetActive(true);
        ploca.SetActive(true);

        Domacin.Prevuci(0, 0, 7, 0);
        Domacin.Cekaj(2);
        // A 7-unit drag and 2 s must settle exactly on x 15.
        Assert.Equal(15, ploca.transform.position.x);

        // On a phone a touch also presses the left button there; the press is forwarded once.
        ploca.SetActive(false);
        GameObject meta = new GameObject("Meta");
        meta.layer = 20;
        meta.AddComponent<BoxCollider2D>().size = new Vector2(4, 4);
        Brojac brojac = meta.AddComponent<Brojac>();
        (Input.touches, Input.mousePosition, Input.misDole) = (new[] { new Touch { phase = TouchPhase.Began } }, Vector3.zero, true);
        Motor.Kadar();
        (Input.touches, Input.misDole) = (new Touch[0], false);
        Motor.Kadar();
        Assert.Equal(1, brojac.stisnut);
    }

    class Brojac : KursorObjekat
    {
        public int stisnut;
        public override void KursorStisnut(Vector3 pozicija) => stisnut++;
        public override void KursorDrzan(Vector3 pozicija) { }
        public override void KursorPusten(Vector3 pozicija) { }
    }
}
