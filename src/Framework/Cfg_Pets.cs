/*
 * One Pets table row; CardItem shows its Name text id.
 */
namespace WELRINOR
{
    public class Cfg_Pets
    {
        public int Name;
        public int CoolDown;
    }
}
