/*
 * Holds one battle event as plain public fields. The constructor sets the id, value, target, unit
 * type and payload. _Carp stays 0 unless it is assigned afterwards.
 */
namespace WELRINOR
{
    /// <summary>A battle event sent to the battle code.</summary>
    public class EvenData
    {
        public int _EvenId;
        public int _Val;
        public int _Target;
        public Enum_UnitType _UnitType;
        public object _Data;
        public int _Carp;

        public EvenData(int evenId, int val, int target, Enum_UnitType unitType, object data)
        {
            _EvenId = evenId;
            _Val = val;
            _Target = target;
            _UnitType = unitType;
            _Data = data;
        }
    }
}
