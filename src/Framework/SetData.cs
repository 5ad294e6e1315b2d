using System;

namespace WELRINOR
{
    /// <summary>
    /// The player's settings, saved as SaveSet.
    /// </summary>
    [Serializable]
    public class SetData
    {
        public string PLayerName = "";
        public int Nation;

        public SetData()
        {
            if (Tools.ExistPersistentData("SaveSet")) Newtonsoft.Json.JsonConvert.PopulateObject(Tools.LoadPersistentData("SaveSet"), this);
        }

        /// <summary>Back to the first settings, saved.</summary>
        public void NewSetData()
        {
            PLayerName = "";
            Nation = 0;
            Tools.SavePersistentData("SaveSet", this);
        }
    }
}
