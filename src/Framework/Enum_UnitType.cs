/*
 * Unit kind carried by EvenData; Unknown, value 0, is the default.
 */
namespace WELRINOR
{
    public enum Enum_UnitType
    {
        Unknown,
    }
}
