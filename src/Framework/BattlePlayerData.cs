/*
 * One side of a battle, holding its hero's HP data and bar.
 */
namespace WELRINOR
{
    public class BattlePlayerData
    {
        public HeroUnderFireData M_HeroUnderFireData = new HeroUnderFireData();
    }
}
