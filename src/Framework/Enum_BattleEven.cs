/*
 * Battle event kinds, of which BaseHP, value 0, is the only member.
 */
namespace WELRINOR
{
    public enum Enum_BattleEven
    {
        BaseHP,
    }
}
