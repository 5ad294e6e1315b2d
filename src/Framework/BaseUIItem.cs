/*
 * Empty base class for the UI item components; it adds no members.
 */
using UnityEngine;

namespace WELRINOR
{
    public class BaseUIItem : MonoBehaviour
    {
    }
}
