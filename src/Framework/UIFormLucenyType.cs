/*
 * Form kinds Lucecy and HalfLucecy, numbered 0 and 1.
 */
namespace WELRINOR
{
    public enum UIFormLucenyType
    {
        Lucecy,
        HalfLucecy,
    }
}
