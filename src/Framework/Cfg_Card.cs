/*
 * One Card table row; CardItem reads Name and Icon from it.
 */
namespace WELRINOR
{
    public class Cfg_Card
    {
        public int Name;
        public int Price;
        public int Level;
        public int Icon;
    }
}
