/*
 * One Setting table row, holding the arrays ValArray and Name.
 */
namespace WELRINOR
{
    public class Cfg_Setting
    {
        public int[] ValArray;
        public int[] Name;
    }
}
