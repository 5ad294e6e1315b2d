/*
 * A battle side's hero HP, its maximum and its bar.
 */
namespace WELRINOR
{
    public class HeroUnderFireData
    {
        public int Hp;
        public int HpMax;
        public HpBar HPBar;
    }
}
