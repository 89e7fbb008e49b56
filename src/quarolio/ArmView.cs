/*
 * A do-nothing arm view: every override of BaseArmView shown here has an empty body, and each
 * state query answers false, with GetAnimLen answering 0. The callbacks handed to Idle, Ready,
 * Reload and Fill are never invoked, so a caller waiting on them waits forever.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;


namespace quarolio
{
    public class ArmView : BaseArmView
    {
        protected override void OnAwake()
        {
        }

        protected override void UpdateAnimState()
        {
 
        }

        /// <summary>
        /// onIdleOnce is neither stored nor called, so code that chains the next step on it never
        /// moves on.
        /// </summary>
        public override void Idle(Action onIdleOnce)
        {

        }

        private void OnIdleEnter()
        {
        }



        public override void Ready(Action onceCallback,
            Action<Animator, string> onFillAfterReady = null)
        {

        }

        private void OnFillAfterReady()
        {
        }

        private void OnReadyEnter()
        {
        }


        public override void Aim()
        {

        }

        public override void Fire()
        {

        }

        public override void LayDown()
        {

        }

        public override void LayUp()
        {

        }

        public override void LayDownIdle()
        {
        }


        public override void LayUpIdle()
        {
        }


        public override void Reload(Action onceCallback)
        {
        }

        private void OnReloadEnter()
        {
        }


        public override void Relax()
        {
        }

        /// <summary>
        /// costBullets and both callbacks are dropped; SetRoundCostBullets and
        /// ResetRoundCostBullets are empty too, so no bullet count is kept.
        /// </summary>
        public override void Fill(int costBullets,
            Action onEnterOnceCallback, Action onExitOnceCallback)
        {

        }

        private void OnFillEnter()
        {
        }

        private void OnFillEnd()
        {
        }

        private void SetRoundCostBullets(int bullets)
        {
        }

        private void ResetRoundCostBullets()
        {

        }


        public override bool isAiming()
        {
            return false;
        }

        public override bool isManualFill()
        {
            return false;
        }

        public override bool isFiring()
        {
            return false;
        }

        public override bool isIdle()
        {
            return false;
        }

        /// <summary>
        /// Any clip name, including null, yields 0, so a timer built on this length finishes at
        /// once.
        /// </summary>
        public override float GetAnimLen(string clipName)
        {
            return 0f;
        }

        public override void SetFillWeaponSpeed(float speed)
        {
        }

        public override void SetFireSpeed(float speed)
        {
        }
    }
}
