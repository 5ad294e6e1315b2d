/*
 * How UIManager shows a form: side by side, stacked, or hiding the others.
 */
namespace WELRINOR
{
    public enum UIFormShowMode
    {
        Normal,
        ReverseChange,
        HideOther,
    }
}
