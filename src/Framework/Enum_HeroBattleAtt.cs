/*
 * Keys of HeroSaveData.m_HeroBatleAtt, each starting at 0 in a new record.
 */
namespace WELRINOR
{
    public enum Enum_HeroBattleAtt
    {
        Attack,
        Defend,
        Power,
        Defence_Magic,
    }
}
