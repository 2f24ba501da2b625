/*
 * Abstract receiver of pointer press, hold and release, each given the world position.
 */
using UnityEngine;

public abstract class KursorObjekat : MonoBehaviour
{
    public abstract void KursorStisnut(Vector3 pozicijaKursoraUProstoru);

    public abstract void KursorDrzan(Vector3 pozicijaKursoraUProstoru);

    public abstract void KursorPusten(Vector3 pozicijaKursoraUProstoru);
}
