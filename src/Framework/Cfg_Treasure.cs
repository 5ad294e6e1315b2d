/*
 * One Treasure row; CardItem and TreaTextItem read its Name.
 */
namespace WELRINOR
{
    public class Cfg_Treasure
    {
        public int Name;
        public int Des;
        public int Icon;
        public int Lock;
    }
}
