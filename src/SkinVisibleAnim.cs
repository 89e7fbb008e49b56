using UnityEngine;

// Skin parts that play an animation when their own collider is shot.
public class SkinVisibleAnim : MonoBehaviour
{
    [System.Serializable]
    public class SkinAnim
    {
        public Collider collider;
        public string anim_source;
    }

    public SkinAnim[] skin_anims = new SkinAnim[0];

    public void DoAnimation(string anim_source)
    {
        Animation anim = GetComponent<Animation>();
        if (anim != null)
            anim.Play(anim_source);
    }
}
