/*
 * Form kinds Normal, Fixed and PopUp; UIManager chooses only by show mode.
 */
namespace WELRINOR
{
    public enum UIFormType
    {
        Normal,
        Fixed,
        PopUp,
    }
}
