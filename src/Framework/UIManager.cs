using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace WELRINOR
{
    /// <summary>
    /// Loads each form from UIForms/ once, keeps it, and shows or hides it by its show mode: Normal forms
    /// stand side by side, ReverseChange forms stack, and a HideOther form hides the others until it closes.
    /// </summary>
    public class UIManager
    {
        readonly Dictionary<string, BaseUIForm> allForms = new Dictionary<string, BaseUIForm>();
        readonly Dictionary<string, BaseUIForm> currentForms = new Dictionary<string, BaseUIForm>();
        readonly List<BaseUIForm> stackForms = new List<BaseUIForm>();
        readonly Transform canvas = new GameObject("Canvas").transform;

        /// <summary>The forms now shown, in the order they were opened.</summary>
        public IEnumerable<BaseUIForm> OpenForms => currentForms.Values.Concat(stackForms).Where(f => f.gameObject.activeSelf).ToList();

        public void ShowUIForms(string uiFormName)
        {
            if (!allForms.TryGetValue(uiFormName, out BaseUIForm form))
            {
                GameObject prefab = Resources.Load<GameObject>("UIForms/" + uiFormName);
                if (prefab == null)
                {
                    Debug.Log("UI form " + uiFormName + " has no view in this code: nothing shown");
                    return;
                }
                form = Object.Instantiate(prefab, canvas).GetComponent<BaseUIForm>();
                form.gameObject.name = uiFormName;
                allForms[uiFormName] = form;
            }
            switch (form.CurrentUIType.UIForms_ShowMode)
            {
                case UIFormShowMode.ReverseChange:
                    stackForms.Remove(form);
                    stackForms.Add(form);
                    break;
                case UIFormShowMode.HideOther:
                    foreach (BaseUIForm other in currentForms.Values.Concat(stackForms)) other.gameObject.SetActive(false);
                    currentForms[uiFormName] = form;
                    break;
                default:
                    currentForms[uiFormName] = form;
                    break;
            }
            form.gameObject.SetActive(true);
        }

        public void CloseUIForms(string uiFormName)
        {
            if (!allForms.TryGetValue(uiFormName, out BaseUIForm form)) return;
            if (!currentForms.Remove(uiFormName) && !stackForms.Remove(form)) return;
            form.gameObject.SetActive(false);
            if (form.CurrentUIType.UIForms_ShowMode == UIFormShowMode.HideOther)
            {
                foreach (BaseUIForm other in currentForms.Values.Concat(stackForms)) other.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// On a scene load: hides the open forms, then destroys every form and forgets it, as the engine
        /// destroys the objects of the scene left, so a form shown again is built afresh from its view.
        /// </summary>
        public void DestroyAllUIForms()
        {
            foreach (string name in currentForms.Keys.Concat(stackForms.Select(f => f.gameObject.name)).ToList()) CloseUIForms(name);
            foreach (BaseUIForm form in allForms.Values) Object.Destroy(form.gameObject);
            allForms.Clear();
        }
    }
}
