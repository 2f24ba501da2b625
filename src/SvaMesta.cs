/*
 * Positions a physics body at start from the integer returned by
 * RezultatiPamcenje.ProcitajPoslednjiIgraniGrad. It then exposes the body's position, velocity and
 * kinematic flag to other code.
 */
using UnityEngine;

public class SvaMesta : MonoBehaviour {

    private Transform tra;
    private Rigidbody2D rig;

    void Awake()
    {
        tra = transform;
        rig = gameObject.GetComponent<Rigidbody2D>();

        int poslednjiIgran = RezultatiPamcenje.ProcitajPoslednjiIgraniGrad();

        // Each step of the stored index moves 10 units left from 20: 0 gives 20, 1 gives 10, 3
        // gives -10.
        float pozicijaPoslednjiIgran = 20 - poslednjiIgran * 10;
        
        Vector3 pozicija = tra.position;
        pozicija.x = pozicijaPoslednjiIgran;
        tra.position = pozicija;
    }

    #region zakljucavanje WS

    public bool RigAkt()
    {
        // True when the body is dynamic; PromeniRigAkt uses the same inverted sense.
        return !rig.isKinematic;
    }

    public void PromeniRigAkt(bool akt)
    {
        rig.isKinematic = !akt;
    }

    #endregion


    #region pozicija i brzina

    public Vector2 Pozicija()
    {
        return tra.position;
    }

    public void PromeniPoziciju(Vector2 novaPozicija)
    {
        tra.position = novaPozicija;
    }

    public Vector2 Brzina()
    {
        return rig.velocity;
    }

    public void PromeniBrzinu(Vector2 novaBrzina)
    {
        rig.velocity = novaBrzina;
    }
    #endregion
}
