/*
 * A character fighting in a party, with the health it has left and whether it is dead.
 */
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Model.Character
{
    public class PartyCharacter : MonoBehaviour
    {
        [SerializeField]
        private float currentHeath;

        [SerializeField]
        private bool isDead;

        public float CurrentHeath { get { return currentHeath; } set { currentHeath = value; } }

        public bool IsDead { get { return isDead; } set { isDead = value; } }
    }
}
