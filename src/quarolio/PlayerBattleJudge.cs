using UnityEngine;

namespace quarolio
{
    // The captain's judge of the battle: shows the end effect when the battle is over.
    public class PlayerBattleJudge : MonoBehaviour
    {
        [SerializeField] private GameObject endEffect;

        public void playEndEffect()
        {
            endEffect.SetActive(true);
        }
    }
}
