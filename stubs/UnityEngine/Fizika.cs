// Plain stand-in for the Unity engine, written from what this game calls: boxes, bodies and the
// point and area queries. Layer masks and the layer matrix are honoured.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1f, drag;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal virtual Vector2 Velicina => Vector2.zero;
        internal Vector2 Min => (Vector2)transform.position + offset - Velicina / 2;
        internal Vector2 Max => (Vector2)transform.position + offset + Velicina / 2;

        // The body that carries this collider: its own or the nearest parent's.
        internal Rigidbody2D Telo()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody2D>() is Rigidbody2D telo) return telo;
            return null;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Velicina => size;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics2D
    {
        internal static readonly bool[,] ignorisano = new bool[32, 32];

        public static void IgnoreLayerCollision(int a, int b, bool ignorisi = true) => ignorisano[a, b] = ignorisano[b, a] = ignorisi;

        // Enabled colliders of the mask whose boxes touch the area from a to b, in creation order.
        static List<Collider2D> Pogoci(Vector2 a, Vector2 b, int maska) => Motor.Sve<Collider2D>().FindAll(k =>
            k.enabled && (maska & 1 << k.gameObject.layer) != 0 &&
            k.Min.x <= b.x && k.Max.x >= a.x && k.Min.y <= b.y && k.Max.y >= a.y);

        // The game always casts with a zero direction, which is a point test.
        public static RaycastHit2D Raycast(Vector2 tacka, Vector2 smer, float daljina = Mathf.Infinity, int maska = ~0)
        {
            RaycastHit2D[] ho = new RaycastHit2D[1];
            RaycastNonAlloc(tacka, smer, ho, daljina, maska);
            return ho[0];
        }

        public static int RaycastNonAlloc(Vector2 tacka, Vector2 smer, RaycastHit2D[] rezultati, float daljina = Mathf.Infinity, int maska = ~0)
        {
            List<Collider2D> pogoci = Pogoci(tacka, tacka, maska);
            int broj = System.Math.Min(pogoci.Count, rezultati.Length);
            for (int i = 0; i < broj; i++) rezultati[i].collider = pogoci[i];
            return broj;
        }

        public static Collider2D OverlapArea(Vector2 a, Vector2 b, int maska = ~0)
        {
            Collider2D[] kol = new Collider2D[1];
            OverlapAreaNonAlloc(a, b, kol, maska);
            return kol[0];
        }

        public static int OverlapAreaNonAlloc(Vector2 a, Vector2 b, Collider2D[] rezultati, int maska = ~0)
        {
            List<Collider2D> pogoci = Pogoci(a, b, maska);
            int broj = System.Math.Min(pogoci.Count, rezultati.Length);
            pogoci.CopyTo(0, rezultati, 0, broj);
            return broj;
        }

        // Overlap of two colliders that the layer matrix lets meet.
        internal static bool Sudaraju(Collider2D a, Collider2D b) =>
            !ignorisano[a.gameObject.layer, b.gameObject.layer] &&
            a.Min.x < b.Max.x && a.Max.x > b.Min.x && a.Min.y < b.Max.y && a.Max.y > b.Min.y;
    }
}
