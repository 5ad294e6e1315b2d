/*
 * Channels of MsgEventManager: each listener and each message is filed under exactly one key.
 */
namespace WELRINOR
{
    public enum Enum_EvenKey
    {
        UI,
        UICard,
        Player,
        Achieve,
        SetTalent,
        TouchNotile,
        TreaShow,
        Rank,
        HeroShop,
        Ads,
        BattleEven,
        MazeEven,
        MazeEvenCall,
        CardUpShow,
    }
}
