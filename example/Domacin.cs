// The start: a console host that does the engine's part. It builds the scenes in code (scenes are
// not written as files), runs frames, takes typed input and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// A UI button, bound to the game's handler as the scene's OnClick would be.
public class Dugme : MonoBehaviour
{
    /// <summary>
    /// Pritisni invokes it in place of a real click; the Dugme builder sets it when the scene is
    /// made.
    /// </summary>
    public Action naKlik;
}

/// <summary>
/// Plays the engine's host. Pokreni registers and loads the scenes, the input methods set Input
/// state and step Motor frames, and Ekran reads the objects back as text.
/// </summary>
public static class Domacin
{
    // Layers, as the project settings would name them.
    const int Ploca = 8, Podloga = 8, SlojIgraca = 9, Ispitivac = 10, Predmeti = 11, Dodaj = 12, Ukloni = 13, IvicaDesna = 14, IvicaLeva = 15;

    /// <summary>
    /// Reads commands until the input ends or a line trims to kraj, and prints whatever each one
    /// returns. Only ekran and failed commands return text.
    /// </summary>
    public static void Main()
    {
        Pokreni();
        Console.WriteLine("Komande: klik X Y, prevuci X1 Y1 X2 Y2, dugme IME, cekaj SEKUNDE, ekran, kraj");
        Console.Write(Ekran());
        string linija;
        while ((linija = Console.ReadLine()) != null && linija.Trim() != "kraj")
            Console.Write(Komanda(linija));
    }

    // Registers the scenes and the layer matrix once, then loads scene 0 and shows its first frame.
    public static void Pokreni()
    {
        // Scenes are registered only while the scene count is zero. The matrix is first set to
        // ignore every pair of the 32 layers, then five pairs are turned back on.
        if (Application.levelCount == 0)
        {
            // The order sets the scene numbers: Meni is 0 and the three levels are 1 to 3. These
            // are the numbers the scena counter in Meni gives its Nivo objects.
            Motor.DodajScenu("Meni", Meni);
            foreach (string ime in new[] { "Nivo 1-1", "Nivo 1-2", "Nivo 2-1" }) Motor.DodajScenu(ime, NivoScena);
            // Each trigger meets only what it should.
            for (int a = 0; a < 32; a++)
                for (int b = 0; b < 32; b++) Physics2D.IgnoreLayerCollision(a, b);
            // The pairs that may meet are player and ground, ground probe and ground, player and
            // items, add boundaries and the right edge, and remove boundaries and the left edge.
            // The board and the ground share layer 8, but they are built in different scenes.
            foreach ((int a, int b) in new[] { (SlojIgraca, Podloga), (Ispitivac, Podloga), (SlojIgraca, Predmeti), (Dodaj, IvicaDesna), (Ukloni, IvicaLeva) })
                Physics2D.IgnoreLayerCollision(a, b, false);
        }
        Motor.Ucitaj(0);
        Motor.Kadar();
    }

    #region Ulaz

    public static string Komanda(string linija)
    {
        // Runs of spaces are dropped, so a blank line gives no words; FirstOrDefault then returns
        // null, which is answered with an empty string.
        string[] d = linija.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Each word after the first becomes a number, or NaN when it does not parse with a dot
        // decimal, so one check on brojevi covers every argument. The dugme and ekran cases do not
        // use it.
        float[] br = d.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
        bool brojevi = !br.Any(float.IsNaN);
        switch (d.FirstOrDefault())
        {
            case null: return "";
            // Each case also needs the exact argument count: klik 3 4 clicks, while klik 3 or klik
            // a b falls through to ne razumem.
            case "klik" when brojevi && br.Length == 2: Klik(br[0], br[1]); return "";
            case "prevuci" when brojevi && br.Length == 4: Prevuci(br[0], br[1], br[2], br[3]); return "";
            case "cekaj" when brojevi && br.Length == 1: Cekaj(br[0]); return "";
            case "ekran" when d.Length == 1: return Ekran();
            // Answers with a message when no shown button has that name.
            case "dugme" when d.Length == 2: return Pritisni(d[1]) ? "" : "dugme " + d[1] + " nije na ekranu\n";
        }
        return "ne razumem: " + linija + "\n";
    }

    /// <summary>
    /// Sets the pointer, then runs one frame, so the scripts see each position and button state on
    /// a frame of its own.
    /// </summary>
    static void Pokazivac(float x, float y, bool dole)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.misDole = dole;
        Motor.Kadar();
    }

    /// <summary>
    /// Takes two frames: pressed on the first, released on the second at the same point.
    /// </summary>
    public static void Klik(float x, float y)
    {
        Pokazivac(x, y, true);
        Pokazivac(x, y, false);
    }

    // Press, hold while moving over ten frames, release on the last step, still moving.
    public static void Prevuci(float x1, float y1, float x2, float y2)
    {
        Pokazivac(x1, y1, true);
        // Eleven frames in all. From 0,0 to 10,0 the steps land on x 1 to 10; the button stays
        // down through x 9 and is up on the frame at x 10.
        for (int i = 1; i <= 10; i++) Pokazivac(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10, i < 10);
    }

    public static void Cekaj(float sekunde)
    {
        // Runs as many frames as the time rounds to in whole steps: with a step of 0.1, cekaj 1
        // runs 10 frames. Zero or negative time runs none.
        for (int i = 0; i < Math.Round(sekunde / Motor.Korak); i++) Motor.Kadar();
    }

    // A button works only while it is shown. A second frame shows a scene that the click loaded.
    public static bool Pritisni(string ime)
    {
        // Several menus reuse names such as Restart and Izadji; the first match in the list from
        // Motor.Sve is the one pressed.
        Dugme dugme = Motor.Sve<Dugme>().Find(d => d.gameObject.name == ime);
        if (dugme == null) return false;
        // Calls the handler directly instead of routing a click through Input.
        dugme.naKlik();
        Motor.Kadar();
        Motor.Kadar();
        return true;
    }

    /// <summary>
    /// Lists, in order: the scene, the active menus directly under Platno, the distinct button
    /// names, and every Text. Texts outside Platno also get their world position. Last come the
    /// board's x, and the player's y with the animator flags that are true.
    /// </summary>
    public static string Ekran()
    {
        StringBuilder s = new StringBuilder("scena: " + Application.loadedLevelName + "\n");
        // Both scene builders make a root named Platno; the menu line below reads its children, so
        // it must exist.
        Transform platno = Motor.Sve<Transform>().Find(t => t.gameObject.name == "Platno");
        // Only direct children count, each judged by its own active flag.
        s.AppendLine("meniji: " + string.Join(", ", Enumerable.Range(0, platno.childCount).Select(platno.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name)));
        // Distinct, because hidden and shown menus repeat names like Restart.
        s.AppendLine("dugmad: " + string.Join(", ", Motor.Sve<Dugme>().Select(d => d.gameObject.name).Distinct()));
        // World texts stand for the missing art, so they show where they are.
        foreach (Text t in Motor.Sve<Text>())
        {
            // Climbs to the root, so texts anywhere under Platno print without a position.
            Transform koren = t.transform;
            while (koren.parent != null) koren = koren.parent;
            s.AppendLine(t.gameObject.name + (t.text == "" ? "" : ": " + t.text)
                + (koren == platno ? "" : " @ " + Broj(t.transform.position.x) + ", " + Broj(t.transform.position.y)));
        }
        // Only the menu scene has a SvaMesta, on the board, which starts at x 0.
        foreach (SvaMesta ploca in Motor.Sve<SvaMesta>()) s.AppendLine("ploca x: " + Broj(ploca.Pozicija().x));
        foreach (Igrac igrac in Motor.Sve<Igrac>())
            s.AppendLine("igrac y: " + Broj(igrac.transform.position.y) + ", animacija: " + string.Join(", ",
                igrac.transform.Find("IgracSlika 1").GetComponent<Animator>().parametri.Where(p => p.Value).Select(p => p.Key)));
        return s.ToString();
    }

    /// <summary>
    /// Rounds to one decimal in invariant culture, so 3.14159 prints as 3.1, with a dot on any
    /// locale.
    /// </summary>
    static string Broj(float x) => Math.Round(x, 1).ToString(CultureInfo.InvariantCulture);

    #endregion

    #region Gradjenje scena

    /// <summary>
    /// A null parent leaves the object at the root; the position is local, and z is always 0.
    /// </summary>
    static GameObject Novi(string ime, Transform roditelj = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(ime);
        g.transform.SetParent(roditelj);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Tekst(string ime, Transform roditelj, string tekst = "", float x = 0, float y = 0)
    {
        GameObject g = Novi(ime, roditelj, x, y);
        // Every Text doubles as a visible label, since Ekran prints names and texts.
        g.AddComponent<Text>().text = tekst;
        return g;
    }

    static GameObject Dugme(string ime, Transform roditelj, Action naKlik)
    {
        GameObject g = Novi(ime, roditelj);
        g.AddComponent<Dugme>().naKlik = naKlik;
        return g;
    }

    static BoxCollider2D Kutija(GameObject g, float sirina, float visina, int sloj, bool okidac = false)
    {
        // The layer goes on the whole object; the Physics2D masks and the layer matrix both read
        // it.
        g.layer = sloj;
        BoxCollider2D k = g.AddComponent<BoxCollider2D>();
        k.size = new Vector2(sirina, visina);
        k.isTrigger = okidac;
        return k;
    }

    /// <summary>
    /// Returns the same object, so the hiding can wrap a builder call inline.
    /// </summary>
    static GameObject Skriven(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    // Placeholder clips, named as the sounds are.
    static void NapraviZvucnike()
    {
        GameObject g = Novi("Zvucnici");
        Zvucnici z = g.AddComponent<Zvucnici>();
        // One clip per Zvuci name, in enum order, so zvuci[(int)z] picks the clip named after z.
        z.zvuci = Enum.GetNames(typeof(Zvucnici.Zvuci)).Select(ime => new AudioClip { name = ime }).ToArray();
        z.izvorZvuka = g.AddComponent<AudioSource>();
        z.izvorMuzike = g.AddComponent<AudioSource>();
        z.izvorMuzike.clip = new AudioClip { name = "Muzika" };
    }

    // The four sound and music buttons: each pair shows the one that switches the setting.
    static GameObject[] ZvukDugmad(Transform panel, Action zvukIskljuci, Action zvukUkljuci, Action muzikaIskljuci, Action muzikaUkljuci) => new[]
    {
        Dugme("ZvukIskljuci", panel, zvukIskljuci), Dugme("ZvukUkljuci", panel, zvukUkljuci),
        Dugme("MuzikaIskljuci", panel, muzikaIskljuci), Dugme("MuzikaUkljuci", panel, muzikaUkljuci),
    };

    /// <summary>
    /// Builds the menu scene: the menu panels under Platno, the draggable board with two cities,
    /// and one level table per city under Table.
    /// </summary>
    static void Meni()
    {
        GameObject prelasci = Novi("PrelasciMenija");
        PrelasciMenija pm = prelasci.AddComponent<PrelasciMenija>();
        prelasci.AddComponent<AppodealDemo>();
        NapraviZvucnike();

        Transform platno = Novi("Platno").transform;
        pm.meniPocetni = Novi("MeniPocetni", platno);
        // Each handler swaps panels through PrelasciMenija; the back buttons reverse the same
        // pair.
        Dugme("Igraj", pm.meniPocetni.transform, () => { pm.MeniPocetni(false); pm.MeniIzborDrzave(true); });
        Dugme("Pomoc", pm.meniPocetni.transform, () => pm.MeniPomoc(true));
        pm.meniPomoc = Skriven(Novi("MeniPomoc", platno));
        Tekst("Uputstvo", pm.meniPomoc.transform, "Prevuci plocu, klikni grad na sredini, pa nivo.");
        Dugme("PomocNazad", pm.meniPomoc.transform, () => pm.MeniPomoc(false));
        pm.meniIzborDrzave = Novi("MeniIzborDrzave", platno);
        Dugme("NazadNaPocetni", pm.meniIzborDrzave.transform, () => { pm.MeniIzborDrzave(false); pm.MeniPocetni(true); });
        pm.meniIzborNivoa = Novi("MeniIzborNivoa", platno);
        Dugme("NazadNaGradove", pm.meniIzborNivoa.transform, () => { pm.MeniIzborNivoa(false); pm.MeniIzborDrzave(true); });
        GameObject zvuk = Novi("ZvukPanel", platno);
        MeniZvuk mz = zvuk.AddComponent<MeniZvuk>();
        // The mapping is crosswise: the button that turns sound off is stored as the one shown
        // while sound is on, and the same goes for music.
        GameObject[] zd = ZvukDugmad(zvuk.transform, mz.ZvukSeNeCujeAkcija, mz.ZvukSeCujeAkcija, mz.MuzikaSeNeCujeAkcija, mz.MuzikaSeCujeAkcija);
        (mz.dugmeZvukUkljucen, mz.dugmeZvukIskljucen, mz.dugmeMuzikaUkljucena, mz.dugmeMuzikaIskljucena) = (zd[0], zd[1], zd[2], zd[3]);

        // The board of cities, dragged by MisDodir on the camera.
        pm.ploca = Novi("Ploca", null, 0, 3);
        // Layer 8 puts the board and the cities under MisDodir's mask, 1 << 8, which is 256.
        Kutija(pm.ploca, 60, 6, Ploca);
        // Set up on the next line as kinematic, with no gravity and a drag of 3.
        Rigidbody2D rig = pm.ploca.AddComponent<Rigidbody2D>();
        (rig.gravityScale, rig.drag, rig.isKinematic) = (0, 3, true);
        pm.ploca.AddComponent<SvaMesta>();
        GameObject kamera = Novi("Kamera");
        kamera.AddComponent<Camera>();
        MisDodir md = kamera.AddComponent<MisDodir>();
        (md.plocaMaska, md.ploca) = (1 << Ploca, pm.ploca);

        // Each city's table of levels, under the Table object.
        pm.table = Novi("Table");
        pm.table.AddComponent<Table>();
        // Level scenes start at 1 because the menu is scene 0; each new level takes the next
        // number.
        int scena = 1;
        // City g gets 2 - g levels: city 0 has two and city 1 has one, three in all, matching the
        // three level scenes. Unlocking city g needs 2g headphones: 0 for the first city and 2 for
        // the second.
        for (int g = 0; g < 2; g++)
        {
            // The cities sit at x -20 and -10 relative to the board.
            GameObject grad = Tekst("Grad " + (g + 1), pm.ploca.transform, "", -20 + 10 * g);
            grad.tag = "DugmeNaPloci";
            Kutija(grad, 4, 4, Ploca);
            Grad gs = grad.AddComponent<Grad>();
            (gs.redniBrojGrada, gs.brojSlusalicaZaOtkljucavanje) = (g, 2 * g);
            Tekst("Zakljucano", grad.transform);
            gs.deteSlika = Novi("Slika", grad.transform);
            gs.deteSlika.AddComponent<SpriteRenderer>();
            gs.tabla = Novi("Tabla " + (g + 1), pm.table.transform);
            gs.gradOtkljucanNivoi = Novi("Nivoi", gs.tabla.transform);
            for (int n = 0; n < 2 - g; n++)
            {
                // Scene numbers follow creation order: Nivo 1-1 is 1, Nivo 1-2 is 2 and Nivo 2-1
                // is 3. The level buttons sit at local x -3 and 3.
                GameObject nivo = Tekst("Nivo " + (g + 1) + "-" + (n + 1), gs.gradOtkljucanNivoi.transform, "", -3 + 6 * n);
                nivo.tag = "Nivo";
                // Level buttons stay on layer 0, outside the board mask of 256.
                Kutija(nivo, 4, 4, 0);
                Nivo ns = nivo.AddComponent<Nivo>();
                (ns.redniBrojGrada, ns.redniBrojNivoa, ns.redniBrojSceneNivoa, ns.igriv) = (g, n, scena++, true);
                foreach (string ikona in new[] { "NivoKatanac", "NivoPostignuceSlusalice", "NivoPostignuceZivot" }) Tekst(ikona, nivo.transform);
            }
            // The locked-city message, with its counter and progress bar, under the city's table.
            gs.gradZakljucanPoruka = Tekst("GradZakljucan", gs.tabla.transform, "skupi slusalice");
            Tekst("BrojSkupljenihSlusalica", gs.gradZakljucanPoruka.transform, "", 0, -1);
            Novi("NapredakLinija", gs.gradZakljucanPoruka.transform).AddComponent<Image>();
        }
    }

    /// <summary>
    /// Builds a level scene: the game controller, the player with its ground probe, the camera, the
    /// HUD and the menus. Then comes the scrolling world, with its course, one background layer,
    /// and the edge and pit triggers.
    /// </summary>
    static void NivoScena()
    {
        // Igra first: the other scripts read Igra.igraSkript in their Awake.
        GameObject igra = Novi("Igra");
        // Three lives at the start.
        igra.AddComponent<Igra>().zivotaPocetnih = 3;
        igra.AddComponent<AppodealDemo>();
        NapraviZvucnike();

        // Starts at x -4, y 0.5, which are the first checkpoint's position and its respawn height.
        GameObject igrac = Novi("Igrac", null, -4, 0.5f);
        Kutija(igrac, 1, 1, SlojIgraca);
        // The jump speed is 10 units per second straight up, against a gravity scale of 2.
        igrac.AddComponent<Rigidbody2D>().gravityScale = 2;
        igrac.AddComponent<Igrac>().brzinaZaSkok = new Vector2(0, 10);
        // The point the camera follows, 4 ahead of the player and 1 above.
        Novi("MestoKamere", igrac.transform, 4, 1);
        GameObject ispitivac = Novi("IspitivacPodloge", igrac.transform);
        // Worked example: with the player at y 0.5, the probe's centre is at -0.05, so it spans
        // -0.15 to 0.05. That crosses the platform top at 0, since the platform box runs from -1
        // to 0.
        Kutija(ispitivac, 0.8f, 0.2f, Ispitivac, true).offset = new Vector2(0, -0.55f);
        // Mask 1 << 8, the ground layer.
        ispitivac.AddComponent<IspitivacPodloge>().podlogaMaska = 1 << Podloga;
        Novi("IgracSlika 1", igrac.transform).AddComponent<Animator>();
        GameObject kamera = Novi("Kamera");
        kamera.AddComponent<Camera>();
        // Reads Igra.igraSkript in its Awake, so Igra must already exist, as it does above.
        kamera.AddComponent<PomeranjePozadineKamera>();

        GameObject platno = Novi("Platno");
        GuiPrikaz gui = platno.AddComponent<GuiPrikaz>();
        Transform hud = Novi("Hud", platno.transform).transform;
        (gui.objZiv, gui.objNagr, gui.objVredNagr, gui.objNivo) = (Tekst("Zivoti", hud), Tekst("Nagrade", hud), Tekst("Slusalice", hud), Tekst("NazivNivoa", hud));
        gui.porukaObj = Skriven(Tekst("Poruka", hud));
        Transform kontrole = Novi("Kontrole", platno.transform).transform;
        Dugme("Skoci", kontrole, gui.SkociAkcija);
        Dugme("Ubrzaj", kontrole, gui.UbrzajAkcija);
        Dugme("Pauza", kontrole, gui.PauzirajAkcija);
        Dugme("Minimizuj", kontrole, gui.MinimizujAkcija);

        // Local builder: a hidden panel with an optional caption and the shared Restart and Izadji
        // buttons.
        GameObject Meni(string ime, string tekst)
        {
            GameObject m = Skriven(Novi(ime, platno.transform));
            // An empty caption skips the text, as for MeniZavrsni, which shows its own icons and
            // scores.
            if (tekst != "") Tekst("Natpis", m.transform, tekst);
            Dugme("Restart", m.transform, gui.RestartAkcija);
            Dugme("Izadji", m.transform, gui.IzadjiIzIgreUGlavniMeni);
            return m;
        }
        gui.meniPauza = Meni("MeniPauza", "Pauza");
        Dugme("Nastavi", gui.meniPauza.transform, gui.Odpauziraj);
        Dugme("Pomoc", gui.meniPauza.transform, () => gui.MeniPomocAkcija(true));
        gui.meniGreska = Meni("MeniGreska", "Nastradao si");
        gui.meniVideo = Meni("MeniVideo", "Pogledaj video za jos jedan zivot");
        Dugme("GledajVideo", gui.meniVideo.transform, gui.GledajVideoAkcija);
        gui.meniKraj = Meni("MeniKraj", "Kraj igre");
        gui.meniZavrsni = Meni("MeniZavrsni", "");
        Dugme("Dalje", gui.meniZavrsni.transform, gui.PrikaziVelikuReklamuPreSledecegNivoaAkcija);
        // MeniZavrsni's icons and texts are created on the next two lines.
        MeniZavrsni mz = gui.meniZavrsni.AddComponent<MeniZavrsni>();
        Transform zt = gui.meniZavrsni.transform;
        (mz.ikonaSveVredne, mz.ikonaNijeNastradao, mz.ikonaSkoroSve) = (Tekst("SveSlusalice", zt), Tekst("BezSmrti", zt), Tekst("SkoroSveNagrade", zt));
        (mz.tekstRezultat, mz.tekstNajbolji) = (Tekst("Rezultat", zt).GetComponent<Text>(), Tekst("Najbolji", zt).GetComponent<Text>());
        // The sound panel, hidden, with the same crosswise mapping as in the menu scene.
        gui.dodatakZaMeniZvukIMuzika = Skriven(Novi("ZvukMuzika", platno.transform));
        GameObject[] zd = ZvukDugmad(gui.dodatakZaMeniZvukIMuzika.transform, gui.ZvukSeNeCujeAkcija, gui.ZvukSeCujeAkcija, gui.MuzikaSeNeCujeAkcija, gui.MuzikaSeCujeAkcija);
        (gui.dugmeZvukUkljucen, gui.dugmeZvukIskljucen, gui.dugmeMuzikaUkljucena, gui.dugmeMuzikaIskljucena) = (zd[0], zd[1], zd[2], zd[3]);
        gui.meniPomoc = Skriven(Novi("MeniPomoc", platno.transform));
        Tekst("Uputstvo", gui.meniPomoc.transform, "Skoci preko rupa i prepreka, skupljaj sprejeve i slusalice.");
        Dugme("PomocNazad", gui.meniPomoc.transform, () => gui.MeniPomocAkcija(false));

        // The world: the course, one layer with one group, and a background of reused groups.
        GameObject svet = Novi("Pozadina");
        // Staza and Zgrade, created below, are its children, and each gets a Sloj.
        PozadinaKretanje pk = svet.AddComponent<PozadinaKretanje>();
        Transform staza = Novi("Staza", svet.transform).transform;
        staza.gameObject.AddComponent<Sloj>();
        Transform deo = Novi("Deo staze", staza).transform;
        deo.gameObject.AddComponent<Grupa>();
        // The add boundary at the course end, x 46.
        Granicnik(deo, 46, true);
        // Platforms: ground from -8 to 12, a gap up to 14, a slide from 14 to 22 tagged Klizac,
        // then ground to 46.
        foreach ((float od, float doX, bool klizac) in new[] { (-8f, 12f, false), (14f, 22f, true), (22f, 46f, false) })
        {
            // Centred between its ends, with its top at 0: the slide's centre is (14 + 22) / 2 =
            // 18, and its width is 8.
            GameObject p = Novi("Platforma", deo, (od + doX) / 2, -0.5f);
            Kutija(p, doX - od, 1, Podloga);
            if (klizac) p.tag = "Klizac";
        }
        // Items stand at y 0.25, on the platform top, and are half a unit wide.
        foreach ((string ime, float x, Predmet.Vrsta vrsta) in new[] {
            ("Sprej", 2f, Predmet.Vrsta.Nagrada), ("Sprej", 6f, Predmet.Vrsta.Nagrada), ("Kacket", 9f, Predmet.Vrsta.Zivot),
            ("Slusalice", 18f, Predmet.Vrsta.VrednaNagrada), ("Prepreka", 26f, Predmet.Vrsta.Prepreka),
            ("Sprej", 30f, Predmet.Vrsta.Nagrada), ("Sprej", 34f, Predmet.Vrsta.Nagrada), ("Kraj", 38f, Predmet.Vrsta.Kraj) })
            Stvar(deo, ime, x, 0.25f, vrsta, 0.5f);
        // The checkpoint at -4 is the first start; the one at 11 comes just before the gap.
        pk.prviPocetak = KontrolnaTacka(deo, -4);
        KontrolnaTacka(deo, 11);

        Sloj zgrade = Novi("Zgrade", svet.transform).AddComponent<Sloj>();
        // Half the course speed.
        zgrade.faktorBrzine = 0.5f;
        // Three groups 10 apart. The third starts off, as the spare that Sloj.Dodaj can turn on.
        for (int i = 0; i < 3; i++)
        {
            GameObject g = Novi("Zgrade " + (i + 1), zgrade.transform, 10 * i);
            g.AddComponent<Grupa>();
            Granicnik(g.transform, 5, true);
            Granicnik(g.transform, 5, false);
            if (i == 2) g.SetActive(false);
        }
        // The edges at x 10 and -9 meet only the add and remove boundaries, per the matrix.
        Kutija(Novi("IvicaDesna", null, 10), 1, 100, IvicaDesna, true);
        Kutija(Novi("IvicaLeva", null, -9), 1, 100, IvicaLeva, true);
        // A wide pit trigger under the course, placed at the root so it does not scroll; falling
        // into it counts as hitting an obstacle.
        Stvar(null, "Ponor", 0, -8, Predmet.Vrsta.Prepreka, 60);
    }

    /// <summary>
    /// A thin trigger on the add or remove layer, with the matching script.
    /// </summary>
    static void Granicnik(Transform grupa, float x, bool dodaj)
    {
        GameObject g = Novi(dodaj ? "GranicnikDodaj" : "GranicnikUkloni", grupa, x);
        Kutija(g, 0.2f, 1, dodaj ? Dodaj : Ukloni, true);
        if (dodaj) g.AddComponent<GranicnikDodaj>();
        else g.AddComponent<GranicnikUkloni>();
    }

    /// <summary>
    /// Items are labelled triggers on the items layer; Predmet.Awake counts the rewards into Igra's
    /// totals.
    /// </summary>
    static void Stvar(Transform grupa, string ime, float x, float y, Predmet.Vrsta vrsta, float sirina)
    {
        GameObject g = Tekst(ime, grupa, "", x, y);
        Kutija(g, sirina, 0.5f, Predmeti, true);
        g.AddComponent<Predmet>().vrsta = vrsta;
    }

    /// <summary>
    /// A checkpoint trigger 4 tall at y 1.5, covering -0.5 to 3.5, so a jumping player still enters
    /// it. Its caption starts hidden.
    /// </summary>
    static GameObject KontrolnaTacka(Transform grupa, float x)
    {
        GameObject g = Novi("Pocetak", grupa, x, 1.5f);
        Kutija(g, 1, 4, Predmeti, true);
        Pocetak p = g.AddComponent<Pocetak>();
        p.pocetakYIgraca = 0.5f;
        p.natpis = Skriven(Tekst("Natpis", g.transform, "Kontrolna tacka!", 0, 1));
        return g;
    }

    #endregion
}
