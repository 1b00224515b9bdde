/*
 * One side of a battle: the characters that fight on it, in their slot order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Model.Character
{
    public class Party : MonoBehaviour
    {
        [SerializeField]
        private List<PartyCharacter> characters = new List<PartyCharacter>();

        public List<PartyCharacter> Characters { get { return characters; } }
    }
}
