using UnityEngine;

namespace quarolio
{
    // The captain's judge of the battle: shows the end effect when the battle is over.
    public class PlayerBattleJudge : MonoBehaviour
    {
        [SerializeField] private GameObject endEffect;

        // The judge stands on the captain: its object is the battle's captain.
        private void Awake()
        {
            global::Player.Captain = gameObject;
        }

        public void playEndEffect()
        {
            endEffect.SetActive(true);
        }
    }
}
