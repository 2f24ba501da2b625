using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// One test for each job of the game, run from the start as a player would.
public class Poslovi : Osnova
{
    [Fact]
    public void PocetniMeniPomocPaPlocaGradova()
    {
        Assert.Contains("meniji: MeniPocetni, ZvukPanel", Ekran);
        Domacin.Pritisni("Pomoc");
        Assert.Contains("Uputstvo", Ekran);
        Domacin.Pritisni("PomocNazad");
        Domacin.Pritisni("Igraj");
        Assert.Contains("meniji: MeniIzborDrzave, ZvukPanel", Ekran);
        // The board starts centred on x 20.
        Assert.Contains("ploca x: 20", Ekran);
    }

    [Fact]
    public void PlocaSeBacaStajeNaMestoIOtvaraNaPoslednjemGradu()
    {
        Domacin.Pritisni("Igraj");
        // Dragging left by 7 and waiting 2 s should leave the board at city x 10.
        Domacin.Prevuci(0, 3, -7, 3);
        Domacin.Cekaj(2);
        Assert.Contains("ploca x: 10", Ekran);

        // The last chosen level is in city 1, so returning from it opens the board on that city at
        // x 10.
        RezultatiPamcenje.PripremaGradaINivoa(1, 0);
        Domacin.Pokreni();
        Domacin.Pritisni("NazadNaGradove");
        Assert.Contains("ploca x: 10", Ekran);
    }

    [Fact]
    public void GradPokazujeNivoeIliPorukuZakljucanog()
    {
        OtvoriPrviGrad();
        Assert.Contains("Nivo 1-1 @ -3, 0", Ekran);
        OtvoriDrugiGrad();
        Assert.Contains("BrojSkupljenihSlusalica: 0/2", Ekran);
        Assert.DoesNotContain("Nivo 2-1", Ekran);
    }

    [Fact]
    public void ZakljucanNivoSeNeOtvaraOtkljucanSeUcitava()
    {
        OtvoriPrviGrad();
        Assert.Contains("NivoKatanac @ 3, 0", Ekran);
        Assert.DoesNotContain("NivoPostignuce", Ekran);
        // Clicking the padlock at x 3 must not load any level.
        Domacin.Klik(3, 0);
        Assert.Contains("scena: Meni", Ekran);
        Domacin.Klik(-3, 0);
        Assert.Contains("scena: Nivo 1-1", Ekran);
    }

    [Fact]
    public void IgraSkokDoskokKlizavoIPonovnaUpotrebaGrupa()
    {
        UdjiUNivo();
        Domacin.Cekaj(0.1f);
        string ekran = Ekran;
        foreach (string tekst in new[] { "Zivoti: x3", "Nagrade: 0/4", "Slusalice: 0/1", "NazivNivoa: 1-1", "igrac y: 0.5" })
            Assert.Contains(tekst, ekran);
        float x = StazaX;

        Domacin.Cekaj(3.5f);
        // In 3.5 s the course must move more than 10 units left.
        Assert.True(StazaX < x - 10);
        Domacin.Pritisni("Skoci");
        Assert.Contains("animacija: Skok1", Ekran);
        Domacin.Cekaj(1.6f);
        // Landed on the slippery platform, then onto plain ground beside it.
        Assert.Contains("igrac y: 0.5, animacija: Skok1, NaKlizacu", Ekran);
        Domacin.Cekaj(1.6f);
        Assert.Contains("animacija: NaPodlozi, Normalno", Ekran);
        Domacin.Pritisni("Skoci");
        Assert.Contains("animacija: Skok2", Ekran);

        // The background's first group went off at the left and came back at the right.
        Domacin.Cekaj(0.6f);
        Transform prva = Motor.Sve<Grupa>().Find(g => g.gameObject.name == "Zgrade 1").transform;
        // This is an exact float comparison, so the group's wrap must land it on 30 with no drift.
        Assert.Equal(30, prva.localPosition.x);
    }

    [Fact]
    public void ZivotNagradaISlusaliceSeSkupljaju()
    {
        UdjiUNivo();
        Domacin.Cekaj(3.5f);
        Assert.Contains("Zivoti: x4", Ekran);
        Assert.Contains("Nagrade: 2/4", Ekran);
        Assert.DoesNotContain("Kacket", Ekran);
        Domacin.Pritisni("Skoci");
        Domacin.Cekaj(2);
        Assert.Contains("Slusalice: 1/1", Ekran);
    }

    [Fact]
    public void KontrolnaTackaPokazujeNatpisIPustaZvuk()
    {
        UdjiUNivo();
        string izlaz = Izlaz(() => Domacin.Cekaj(3.6f));
        Assert.Contains("[zvuk] KontrolnaTacka", izlaz);
        Assert.Contains("Natpis: Kontrolna tacka!", Ekran);
    }

    [Fact]
    public void SmrtOduzimaZivotTreseKameruIVracaNaKontrolnuTacku()
    {
        UdjiUNivo();
        Domacin.Cekaj(3.6f);
        string izlaz = Izlaz(() =>
        {
            while (!Ekran.Contains("Zivoti: x3")) Domacin.Cekaj(Motor.Korak);
        });
        Assert.Contains("[vibracija]", izlaz);
        float mrtav = StazaX;
        List<float> kamera = new List<float>();
        for (int i = 0; i < 30; i++)
        {
            Domacin.Cekaj(Motor.Korak);
            kamera.Add(Motor.Sve<Camera>()[0].transform.position.x);
        }
        // The shake shows as any of 30 samples off x 0.
        Assert.Contains(kamera, x => x != 0);
        // Back on the ground at the checkpoint, the course as it was when it was passed.
        Assert.Contains("igrac y: 0.5", Ekran);
        // After respawn the course is back at least 3 units right of the death point and no
        // further right than -13.
        Assert.InRange(StazaX, mrtav + 3, -13);
    }

    [Fact]
    public void VideoDajeZivotJednomPoUcitavanjuNivoa()
    {
        UdjiUNivo();
        // With no jumps, 14 s use up every life, including the one picked up at 3.5 s.
        Domacin.Cekaj(14);
        Assert.Contains("Zivoti: x0", Ekran);
        Assert.Contains("MeniVideo", Ekran);
        Domacin.Pritisni("GledajVideo");
        Assert.Contains("Zivoti: x1", Ekran);
        Assert.Contains("igrac y: 0.5", Ekran);
        Assert.DoesNotContain("MeniVideo", Ekran);

        // After the video's life is spent, no second video is offered and the end menu appears. A
        // restart reloads the level and offers the video again.
        Domacin.Cekaj(4);
        Assert.Contains("MeniKraj", Ekran);
        Domacin.Pritisni("Restart");
        Domacin.Cekaj(14);
        Assert.Contains("MeniVideo", Ekran);
    }

    [Fact]
    public void PauzaNastavakMinimizovanjeRestartPomocIIzlaz()
    {
        UdjiUNivo();
        Domacin.Cekaj(1);
        Domacin.Pritisni("Pauza");
        Assert.Contains("MeniPauza", Ekran);
        float x = StazaX;
        Domacin.Cekaj(1);
        // While paused, the course must not move at all.
        Assert.Equal(x, StazaX);
        Domacin.Pritisni("Pomoc");
        Assert.Contains("MeniPomoc", Ekran);
        Domacin.Pritisni("PomocNazad");
        Domacin.Pritisni("Nastavi");
        Assert.DoesNotContain("MeniPauza", Ekran);
        Domacin.Cekaj(0.5f);
        Assert.True(StazaX < x);

        Domacin.Pritisni("Minimizuj");
        Assert.Contains("MeniPauza", Ekran);
        Domacin.Pritisni("Restart");
        // A restart puts the course back to the right of where it was.
        Assert.True(StazaX > x);
        Domacin.Pritisni("Pauza");
        Domacin.Pritisni("Izadji");
        Assert.Contains("scena: Meni", Ekran);
    }

    [Fact]
    public void KrajNivoaPokazujeIPamtiRezultat()
    {
        UdjiUNivo();
        PredjiNivo();
        string ekran = Ekran;
        foreach (string tekst in new[] { "MeniZavrsni", "SveSlusalice", "BezSmrti", "SkoroSveNagrade", "Rezultat: 6800", "Najbolji: 6800" })
            Assert.Contains(tekst, ekran);
        // Minimizing does not put the pause menu over the final one.
        Domacin.Pritisni("Minimizuj");
        Assert.DoesNotContain("MeniPauza", Ekran);

        Domacin.Pritisni("Izadji");
        Assert.Contains("NivoPostignuceZivot @ -3, 0", Ekran);
        Assert.DoesNotContain("NivoKatanac", Ekran);
        OtvoriDrugiGrad();
        Assert.Contains("BrojSkupljenihSlusalica: 1/2", Ekran);
    }

    [Fact]
    public void NastavakSaReklamomSvakiDrugiPutPaSledeciNivoIliMeni()
    {
        UdjiUNivo();
        PredjiNivo();
        // The first continue shows a large ad and loads 1-2.
        Assert.Contains("[reklama] velika", Izlaz(() => Domacin.Pritisni("Dalje")));
        Assert.Contains("scena: Nivo 1-2", Ekran);
        PredjiNivo();
        // The second continue shows no ad. Past 1-2 it goes to the level menu.
        Assert.DoesNotContain("[reklama]", Izlaz(() => Domacin.Pritisni("Dalje")));
        Assert.Contains("meniji: MeniIzborNivoa", Ekran);
        Assert.Contains("Nivo 1-2 @ 3, 0", Ekran);

        // Two headphones open the second city.
        OtvoriDrugiGrad();
        Assert.Contains("Nivo 2-1 @ -3, 0", Ekran);
    }

    [Fact]
    public void ZvukIMuzikaSeGaseIPamte()
    {
        Domacin.Pritisni("ZvukIskljuci");
        Domacin.Pritisni("MuzikaIskljuci");
        Assert.Contains("dugmad: Igraj, Pomoc, ZvukUkljuci, MuzikaUkljuci", Ekran);
        // Settings are written to PlayerPrefs.txt, so they outlast the scene.
        Assert.Contains("muzika=0", File.ReadAllText("PlayerPrefs.txt"));

        string izlaz = Izlaz(() => { UdjiUNivo(); Domacin.Pritisni("Pauza"); });
        // With sound off, entering a level and pausing must play nothing, and the menus must still
        // show the "on" buttons.
        Assert.DoesNotContain("[zvuk]", izlaz);
        Assert.Contains("ZvukUkljuci, MuzikaUkljuci", Ekran);
        izlaz = Izlaz(() => { Domacin.Pritisni("ZvukUkljuci"); Domacin.Pritisni("MuzikaUkljuci"); });
        Assert.Contains("[zvuk] IdiUkljuci", izlaz);
        Assert.Contains("[zvuk] pusta Muzika", izlaz);
    }
}
