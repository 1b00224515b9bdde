/*
 * The loading screen shown between scenes, held by GameManager.
 */
using UnityEngine;

namespace JALLEVIO.StickmanArcher.UI.LoadingScene
{
    public class UILoadingScene : MonoBehaviour
    {
    }
}
