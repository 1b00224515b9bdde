/*
 * The dialog where the player picks a language; each of its items stands for one LanguageType.
 */
using UnityEngine;

namespace JALLEVIO.StickmanArcher.UI
{
    public class LanguageDialog : MonoBehaviour
    {
        public class ItemLanguage : MonoBehaviour
        {
            public enum LanguageType
            {
                English,
                Russian,
                Korean,
                Japan,
                Portugal,
                VietNam,
                China,
                Spain
            }
        }
    }
}
