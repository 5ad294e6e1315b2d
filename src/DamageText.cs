/*
 * Holds one damage pop-up's amount, position, type code and critical flag; the constructor
 * defaults the type to 0 and critical to false.
 */
using WELRINOR;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace WELRINOR
{
    public struct DamageText
    {
        public int DamageVal;
        public Vector3 Pos;
        public bool Crt;
        public int Type;
        public DamageText(Vector3 pos, int damageVal, int type = 0, bool crt = false)
        {
            Pos = pos;
            DamageVal = damageVal;
            Type = type;
            Crt = crt;
        }
    }
}
