/*
 * ScriptableObject asset for the player's configuration, held by DataManager; nothing reads it yet.
 */
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data
{
    public class PlayerSettings : ScriptableObject
    {
    }
}
