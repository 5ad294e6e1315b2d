/*
 * Groups three settings for a UI form: its UIFormType, UIFormShowMode and UIFormLucenyType,
 * defaulting to Normal, Normal and Lucecy.
 */
namespace WELRINOR
{
    public class UIType
    {
        public UIFormType UIForms_Type = UIFormType.Normal;
        public UIFormShowMode UIForms_ShowMode = UIFormShowMode.Normal;
        public UIFormLucenyType UIForm_LucencyType = UIFormLucenyType.Lucecy;
    }
}
