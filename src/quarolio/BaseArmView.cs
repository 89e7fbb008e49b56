/*
 * Base class for the weapon arm views. Unity's Awake and Update only forward to the abstract
 * OnAwake and UpdateAnimState, so every subclass sets itself up and refreshes its animation state
 * in those. The animation is driven through the action methods (Idle, Ready, Aim, Fire, Reload,
 * Fill and the lay poses), and other code asks the current state through the is* queries.
 */
using System;
using UnityEngine;

namespace quarolio
{
    // The arms holding the weapon: each weapon's view plays idle, ready, aim, fire, reload and fill
    // and reports which of them it is in.
    public abstract class BaseArmView : MonoBehaviour
    {
        private void Awake()
        {
            OnAwake();
        }

        private void Update()
        {
            // Runs every frame while the component is enabled. This is where a subclass keeps the
            // state reported by isAiming, isFiring and isIdle up to date.
            UpdateAnimState();
        }

        protected abstract void OnAwake();
        protected abstract void UpdateAnimState();
        public abstract void Idle(Action onIdleOnce);
        /// <summary>
        /// onFillAfterReady is optional and defaults to null, so callers may leave it out.
        /// </summary>
        public abstract void Ready(Action onceCallback, Action<Animator, string> onFillAfterReady = null);
        public abstract void Aim();
        public abstract void Fire();
        public abstract void LayDown();
        public abstract void LayUp();
        public abstract void LayDownIdle();
        public abstract void LayUpIdle();
        public abstract void Reload(Action onceCallback);
        public abstract void Relax();
        public abstract void Fill(int costBullets, Action onEnterOnceCallback, Action onExitOnceCallback);
        public abstract bool isAiming();
        public abstract bool isManualFill();
        public abstract bool isFiring();
        public abstract bool isIdle();
        public abstract float GetAnimLen(string clipName);
        public abstract void SetFillWeaponSpeed(float speed);
        public abstract void SetFireSpeed(float speed);
    }
}
