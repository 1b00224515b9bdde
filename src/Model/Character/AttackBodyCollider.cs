/*
 * Collider on a part of a character's body; TypeBody names the part a hit lands on, which sets
 * its damage, mana and sound.
 */
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Model.Character
{
    public class AttackBodyCollider : MonoBehaviour
    {
        public enum TypeBody
        {
            Head,
            Body,
            Different
        }
    }
}
