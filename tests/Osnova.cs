using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from clean PlayerPrefs on the menu, as the program starts.
public abstract class Osnova
{
    protected Osnova()
    {
        PlayerPrefs.DeleteAll();
        typeof(GuiPrikaz).GetField("reklamaVelikaProsliPutPrikazana", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Domacin.Pokreni();
    }

    protected static string Ekran => Domacin.Ekran();

    protected static float StazaX => Motor.Sve<Sloj>()[0].transform.position.x;

    // The board, then the first city, already in the middle, opened.
    protected static void OtvoriPrviGrad()
    {
        Domacin.Pritisni("Igraj");
        Domacin.Klik(0, 3);
    }

    // The first city's first level.
    protected static void UdjiUNivo()
    {
        OtvoriPrviGrad();
        Domacin.Klik(-3, 0);
    }

    // From a city's levels back to the board, the second city to the middle, then opened.
    protected static void OtvoriDrugiGrad()
    {
        Domacin.Pritisni("NazadNaGradove");
        Domacin.Klik(10, 3);
        Domacin.Cekaj(1);
        Domacin.Klik(0, 3);
    }

    // Over the gap and the obstacle to the end, without a death.
    protected static void PredjiNivo()
    {
        Domacin.Cekaj(3.6f);
        Domacin.Pritisni("Skoci");
        Domacin.Cekaj(3.2f);
        Domacin.Pritisni("Skoci");
        Domacin.Cekaj(5);
    }

    protected static string Izlaz(Action radnja)
    {
        TextWriter stari = Console.Out;
        StringWriter novi = new StringWriter();
        Console.SetOut(novi);
        try { radnja(); }
        finally { Console.SetOut(stari); }
        return novi.ToString();
    }
}
