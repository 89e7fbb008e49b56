/*
 * Stops a projectile where it lands. Awake caches the Rigidbody and Collider of the same
 * GameObject, and the first collision with a TG_Land-tagged object destroys both components, so
 * physics stops moving it and it no longer collides.
 */
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using UnityEngine;

namespace quarolio
{
    public class CloseColliderOnGround : MonoBehaviour
    {
        private Rigidbody arrowRigid;//子弹的刚体

        private Collider arrowCollider;//子弹的碰撞体

        private void Awake()
        {
            arrowRigid = GetComponent<Rigidbody>();

            arrowCollider = GetComponent<Collider>();
        }

        #region 碰撞检测

        void OnCollisionEnter(Collision other)
        {
            if (other.gameObject.CompareTag("TG_Land"))
            {
                // Gravity is cut at once because Destroy only takes effect at the end of the
                // frame.
                arrowRigid.useGravity = false;

                Destroy(arrowRigid);

                Destroy(arrowCollider);
            }
        }
        #endregion
    }
}
