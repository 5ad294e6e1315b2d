using UnityEngine;

namespace WELRINOR
{
    /// <summary>
    /// Marks the after-change preview of UIMaze_CardUp: the card shown is the one before the change, whose
    /// result the maze code outside this project draws.
    /// </summary>
    public class ChangeCardShow : MonoBehaviour
    {
    }
}
