/*
 * Sends left-mouse or first-touch input from this camera to the KursorObjekat under the pointer,
 * as a press, hold or release call with the world point. The object is found with a zero-length
 * Physics2D raycast on kursorObjekatMaska. The mouse branch runs only in frames without touches,
 * so each frame handles a single input source.
 */
using UnityEngine;

public class Kursor : MonoBehaviour
{
    public LayerMask kursorObjekatMaska;
    Camera kam;

    void Awake()
    {
        kam = GetComponent<Camera>();
    }

    void Update()
    {
        // On the release frame GetMouseButton is false, so GetMouseButtonUp is checked to deliver
        // the release. Touches also press the left button, so the mouse is read only without them.
        if (Input.touchCount == 0 && (Input.GetMouseButton(0) || Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0)))
        {
            // Only the x and y of this point matter to the 2D raycast.
            Vector3 pozicija= kam.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D ho = Physics2D.Raycast(pozicija, Vector2.zero, Mathf.Infinity, kursorObjekatMaska);
            if (ho.collider != null)
            {
                GameObject raznoGameObject = ho.transform.gameObject;
                // Every object on the mask needs a KursorObjekat; otherwise skript is null here
                // and the call throws.
                KursorObjekat skript = raznoGameObject.GetComponent<KursorObjekat>();

                // Down is tested first because GetMouseButton is also true on the press frame, so
                // that frame gets only KursorStisnut.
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
                    skript.KursorPusten(pozicija);
                }
            }
        }
        if (Input.touchCount > 0)
        {
            // Only the first touch is used; other fingers are ignored.
            Touch dodirSredjen = Input.touches[0];
            // Kept as a Vector2, so the callbacks receive z 0 on this path.
            Vector2 pozicija = kam.ScreenToWorldPoint(dodirSredjen.position);
            RaycastHit2D ho = Physics2D.Raycast(pozicija, Vector2.zero, Mathf.Infinity, kursorObjekatMaska);
            if (ho.collider != null)
            {
                GameObject raznoGameObject = ho.transform.gameObject;
                KursorObjekat skript = raznoGameObject.GetComponent<KursorObjekat>();

                if (dodirSredjen.phase == TouchPhase.Began)
                {
                    skript.KursorStisnut(pozicija);
                }
                else if (dodirSredjen.phase == TouchPhase.Moved ||
                    dodirSredjen.phase == TouchPhase.Stationary)
                {
                    skript.KursorDrzan(pozicija);
                }
                else if (dodirSredjen.phase == TouchPhase.Ended)
                {
                    skript.KursorPusten(pozicija);
                }
            }
        }
    }
}
