/*
 * Mouse-only form of Kursor. In frames where the left button is pressed, held or released, the
 * point under the mouse is raycast on kursorObjekatMaska and the hit KursorObjekat gets the
 * matching call. Unlike Kursor, it does not skip frames that have touches.
 */
using UnityEngine;

public class KursorMis : MonoBehaviour
{
    public LayerMask kursorObjekatMaska;
    Camera kam;

    void Awake()
    {
        kam = GetComponent<Camera>();
    }

    void Update()
    {
        if (Input.GetMouseButton(0) || Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
        {
            Vector3 pozicija = kam.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D ho = Physics2D.Raycast(pozicija, Vector2.zero, Mathf.Infinity, kursorObjekatMaska);
            if (ho.collider != null)
            {
                GameObject raznoGameObject = ho.transform.gameObject;
                KursorObjekat skript = raznoGameObject.GetComponent<KursorObjekat>();

                if (Input.GetMouseButtonDown(0))
                {
                    skript.KursorStisnut(pozicija);
                }
                else if (Input.GetMouseButton(0))
                {
                    skript.KursorDrzan(pozicija);
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    // The release frame reaches this branch because GetMouseButton is already
                    // false then.
                    skript.KursorPusten(pozicija);
                }
            }
        }
    }
}
