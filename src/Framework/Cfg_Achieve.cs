/*
 * One Achieve table row; AchieveShowItem shows its Name text id.
 */
namespace WELRINOR
{
    public class Cfg_Achieve
    {
        public int Val;
        public int CardAward;
        public int Name;
    }
}
