/*
 * Card-up kinds, numbered 0 to 2 in declaration order.
 */
namespace WELRINOR
{
    public enum Enum_CardUpType
    {
        PowerPoint,
        Indomitable,
        Rebirth,
    }
}
