/*
 * The screen the player sees once the game has loaded. The instance is set in Awake; Show
 * activates the screen and finishes on the next frame, once it is up.
 */
using System.Collections;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.UI.LoadingScene
{
    public class GameStartScreen : MonoBehaviour
    {
        static GameStartScreen instance;

        public static GameStartScreen Instance
        {
            get { return instance; }
        }

        void Awake()
        {
            instance = this;
        }

        public IEnumerator Show()
        {
            gameObject.SetActive(true);
            yield return null;
        }
    }
}
