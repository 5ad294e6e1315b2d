using System;
using System.Collections.Generic;

namespace WELRINOR
{
    /// <summary>
    /// The record of one run: its cards (card id to count, or one entry a card), treasures and log lines.
    /// </summary>
    [Serializable]
    public class LogRecordData
    {
        public Dictionary<int, int> Dic_CardsDeskData;
        public Dictionary<int, CardData> Dic_CardsNewDeskData;
        public Dictionary<int, int> Dic_TreasureDeskData;
        public List<string> Logs;
    }
}
