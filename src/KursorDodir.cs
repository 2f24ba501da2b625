/*
 * Touch-only form of Kursor. The first touch is raycast from this camera on kursorObjekatMaska,
 * and its phase picks press (Began), hold (Moved or Stationary) or release (Ended) on the hit
 * KursorObjekat.
 */
using UnityEngine;

public class KursorDodir : MonoBehaviour
{
    public LayerMask kursorObjekatMaska;
    Camera kam;

    void Awake()
    {
        kam = GetComponent<Camera>();
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch dodirSredjen = Input.touches[0];
            // Unlike Kursor's touch branch, the point keeps the z that ScreenToWorldPoint gives.
            Vector3 pozicija = kam.ScreenToWorldPoint(dodirSredjen.position);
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
                    // A Canceled touch reaches no branch, so a press can end without this release
                    // call.
                    skript.KursorPusten(pozicija);
                }
            }
        }
    }
}
