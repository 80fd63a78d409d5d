/*
 * Each frame eases the object toward targetPosition with SmoothDamp, using a 0.5 smoothing time
 * and a speed cap of 600, and carries velocity over between frames.
 */
using UnityEngine;

namespace cs
{
    public class DragCard : MonoBehaviour
    {
        public Vector3 targetPosition = new Vector3(10, 0, 0);
        public Vector3 velocity = new Vector3(500, 0, 0);

        public void Update()
        {
            transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 0.5f, 600);
        }
    }
}
