// Plain stand-in for the Unity engine, written from what this game calls: input, time, scenes,
// saved settings, and the camera, animator, sound and UI pieces. Sound, vibration and log print
// one line each, so a run shows what would be heard or felt. No rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        // Set by the host before a frame.
        public static Vector3 mousePosition;
        public static bool misDole;
        public static Touch[] touches = new Touch[0];
        static bool misPre;

        public static int touchCount => touches.Length;
        public static bool GetMouseButton(int dugme) => misDole;
        public static bool GetMouseButtonDown(int dugme) => misDole && !misPre;
        public static bool GetMouseButtonUp(int dugme) => !misDole && misPre;
        internal static void KrajKadra() => misPre = misDole;
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public static class Time
    {
        public static float time, deltaTime = Motor.Korak, timeScale = 1f;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => Motor.scene[loadedLevel].ime;
        public static int levelCount => Motor.scene.Count;

        // Takes effect at the end of the frame.
        public static void LoadLevel(int indeks) => Motor.sledeca = indeks;
    }

    // Kept in a file in the working directory, so results and settings last between runs.
    public static class PlayerPrefs
    {
        const string Datoteka = "PlayerPrefs.txt";
        static Dictionary<string, int> vrednosti;

        static Dictionary<string, int> Vrednosti => vrednosti ??= File.Exists(Datoteka)
            ? File.ReadAllLines(Datoteka).Select(l => l.Split('=')).ToDictionary(d => d[0], d => int.Parse(d[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string kljuc, int podrazumevano = 0) => Vrednosti.TryGetValue(kljuc, out int v) ? v : podrazumevano;
        public static bool HasKey(string kljuc) => Vrednosti.ContainsKey(kljuc);
        public static void SetInt(string kljuc, int vrednost) { Vrednosti[kljuc] = vrednost; Sacuvaj(); }
        public static void DeleteAll() { Vrednosti.Clear(); Sacuvaj(); }
        static void Sacuvaj() => File.WriteAllLines(Datoteka, Vrednosti.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object poruka) => Console.WriteLine(poruka);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("[vibracija]");
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("[zvuk] pusta " + clip.name);
        public void Stop() => Console.WriteLine("[zvuk] zaustavljen " + clip.name);
        public void PlayOneShot(AudioClip zvuk) => Console.WriteLine("[zvuk] " + zvuk.name);
    }

    // Keeps its parameters by name, so the host can show them; a trigger stays set until reset.
    public class Animator : Behaviour
    {
        static readonly List<string> imena = new List<string>();
        public readonly Dictionary<string, bool> parametri = new Dictionary<string, bool>();

        public static int StringToHash(string ime)
        {
            if (!imena.Contains(ime)) imena.Add(ime);
            return imena.IndexOf(ime);
        }

        public void SetBool(int hes, bool vrednost) => parametri[imena[hes]] = vrednost;
        public void SetTrigger(int hes) => parametri[imena[hes]] = true;
        public void ResetTrigger(int hes) => parametri[imena[hes]] = false;
    }

    public class Camera : Behaviour
    {
        // The screen point plus the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 tacka) => tacka + transform.position;
    }

    public class Material
    {
        public Color color;
    }

    public class SpriteRenderer : Component
    {
        public Material material = new Material();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }
}
