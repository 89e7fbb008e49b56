/*
 * Each method passes one fixed clip name to AudioManager.Instance.PlaySound; the shared SoundMgr
 * instance declares no fields, so the calls can come in any order.
 */
namespace neocfg
{
    // The flying items' sounds, played through the audio manager.
    public class SoundMgr : Singleton<SoundMgr>
    {
        public void PlayFillInBulletSound()
        {
            AudioManager.Instance.PlaySound("FillInBullet");
        }

        public void PlayBulletGoSound()
        {
            AudioManager.Instance.PlaySound("BulletGo");
        }

        public void PlayUIWingSound()
        {
            AudioManager.Instance.PlaySound("UIWing");
        }
    }
}
