using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    /// <summary>A hero's HP bar in the battle view, which is not in this code.</summary>
    public class HpBar : MonoBehaviour
    {
        public int hp;
        public Text HpText;

        public void UpdateHp()
        {
            HpText.text = hp.ToString();
        }
    }
}
