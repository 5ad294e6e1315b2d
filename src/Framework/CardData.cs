using System;

namespace WELRINOR
{
    /// <summary>
    /// One card: CardId is its place in the deck, CardCfgId its row in DataCfg_Card.
    /// </summary>
    [Serializable]
    public class CardData
    {
        public int CardId;
        public int CardCfgId;
        public int Frist;
        public int Bless;
    }
}
