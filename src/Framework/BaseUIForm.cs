/*
 * Base class of every form that UIManager loads. UIManager reads the show mode from CurrentUIType.
 * RigisterButtonObjectEvent finds a button by name anywhere below the form and wires its clicks to
 * a handler.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace WELRINOR
{
    public class BaseUIForm : MonoBehaviour
    {
        public UIType CurrentUIType { get; } = new UIType();

        /// <summary>
        /// Runs the handler when the button of this name, anywhere below the form, is clicked.
        /// </summary>
        protected void RigisterButtonObjectEvent(string buttonName, Action<GameObject> handle)
        {
            GameObject button = FindChild(transform, buttonName).gameObject;
            button.GetComponent<Button>().onClick.AddListener(() => handle(button));
        }

        static Transform FindChild(Transform parent, string childName)
        {
            foreach (Transform child in parent)
            {
                // The search is depth-first, so a child is matched before its own children and the
                // first match wins among duplicate names. An absent name makes FindChild return
                // null, so the button must exist below the form.
                Transform found = child.gameObject.name == childName ? child : FindChild(child, childName);
                if (found != null) return found;
            }
            return null;
        }
    }
}
