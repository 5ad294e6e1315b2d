/*
 * Holds the account-wide save record and persists it through Tools under the "SavePlay" key.
 * IniPlayData has to run first: it loads or builds the record, replaces missing lists, assigns a
 * device id and saves if anything changed. The achievement, team, experience and level methods
 * then change the record, and some of them save at once and raise events through Game.C_MsgEvent.
 * UpDataCard rebuilds the unlocked card list from hero experience, claimed achievements and rank
 * cards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
namespace WELRINOR
{
//角色存档数据
[Serializable]
public class PlayData
{
    /// <summary>
    /// Null until IniPlayData runs; the game-logic methods all read it.
    /// </summary>
    public PlaySaveData playSaveData;

    /// <summary>
    /// 删除进度存档
    /// </summary>
    public void DeletePlayData()
    {
        Tools.DestroyPersistentData("SavePlay");
    }
    /// <summary>
    /// 存档进度
    /// </summary>
    public void SavePlayData()
    {
        Debug.Log("SavePlayData");
        Tools.SavePersistentData<PlaySaveData>("SavePlay", playSaveData);
    }
    public void IniPlayData()
    {
        Debug.Log("IniPlayData");
        bool NeedSave = false;
        playSaveData = new PlaySaveData();

        if (Tools.ExistPersistentData("SavePlay"))
        {
            // A loaded record may hold null lists, which the checks below replace, marking the
            // record for a save.
            playSaveData = JsonConvert.DeserializeObject<PlaySaveData>(Tools.LoadPersistentData("SavePlay"));
        }
        else
        {
            playSaveData.HeroExp = new List<int>();
            playSaveData.HeroShop = new List<int>();
            playSaveData.HeroGameLevel = new List<int>();
            playSaveData.UnLockCard = new List<int> ();
            playSaveData.UnLockPets = new List<int>();
            playSaveData.UnLockTalent = new List<int>();
            playSaveData.UnLockDeck = new List<int>();
            playSaveData.UnLockTrea = new List<int>();
            playSaveData.UnLockAchieve = new List<int>();
            playSaveData.UnLockTeam = new List<int>();
            playSaveData.UnLockRankCard = new List<int>();
            // Ten zeroed slots indexed by hero id; AddHeroExp and AddHeroGameLevel index them
            // directly, so ids must stay below the count.
            for (int i = 0; i < 10; i++)
            {
                playSaveData.HeroExp.Add(0);
                playSaveData.HeroGameLevel.Add(0);
            }
            NeedSave = true;
        }
        if (playSaveData.UnLockPets == null)
        {
            playSaveData.UnLockPets = new List<int>();
            NeedSave = true;
        }
        if (playSaveData.UnLockTalent == null)
        {
            playSaveData.UnLockTalent = new List<int>();
            NeedSave = true;
        }

        if (playSaveData.UnLockTeam == null)
        {
            playSaveData.UnLockTeam = new List<int>();
            NeedSave = true;
        }
        if (playSaveData.UnLockDeck == null)
        {
            playSaveData.UnLockDeck = new List<int>();
            NeedSave = true;
        }
        if (playSaveData.UnLockRankCard== null)
        {
            playSaveData.UnLockRankCard = new List<int>();
            NeedSave = true;
        }
        if (playSaveData.HeroShop == null)
        {
            playSaveData.HeroShop = new List<int>();
            NeedSave = true;
        }
        // A null or empty id takes the device's unique identifier.
        if (playSaveData.SysUId==null|| playSaveData.SysUId == "")
        {
            playSaveData.SysUId= SystemInfo.deviceUniqueIdentifier;
            NeedSave = true;
        }
        // Writes only when something was created or patched.
        if (NeedSave)
        {
            SavePlayData();
        }
    }
    #region 游戏逻辑

    /// <summary>
    /// 尝试成就
    /// </summary>
    /// <param name="id">成就Id</param>
    /// <param name="TryVal">成就数值</param>
    public void TryAchieve(int id, int TryVal)
    {
        Cfg_Achieve cfg_Achieve = Game.C_CfgData.DataCfg_Achieve[id];
        // A positive Val is a minimum (Val 5 unlocks at TryVal 5 or more); otherwise the negated
        // Val is a maximum (Val -3 unlocks at TryVal 3 or less).
        if (cfg_Achieve.Val > 0)
        {
            // Counts only when the hero's m_AutoIniSeed flag is set and the achievement is not yet
            // held, so its card is added once.
            if ((Game.C_PlayerData.Hero.heroSaveData.m_AutoIniSeed && !playSaveData.UnLockAchieve.Contains(id)) && TryVal >= cfg_Achieve.Val)
            {
                playSaveData.UnLockAchieve.Add(id);
                playSaveData.UnLockCard.Add(cfg_Achieve.CardAward);
                SavePlayData();
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.Achieve, new KeyValuesUpdate("AchieveShow", id));
            }
        }
        else
        {
            if ((Game.C_PlayerData.Hero.heroSaveData.m_AutoIniSeed && !playSaveData.UnLockAchieve.Contains(id)) && TryVal <= -cfg_Achieve.Val)
            {
                playSaveData.UnLockAchieve.Add(id);
                playSaveData.UnLockCard.Add(cfg_Achieve.CardAward);
                SavePlayData();
                Game.C_MsgEvent.SendMessage(Enum_EvenKey.Achieve, new KeyValuesUpdate("AchieveShow", id));
            }
        }
    }
    public void TryAchievePass(int AchIndex,int TryVal)
    {
        // The achievement id is AchIndex plus TryVal, e.g. 300 and 2 give 302; no threshold is
        // tested.
        Cfg_Achieve cfg_Achieve = Game.C_CfgData.DataCfg_Achieve[AchIndex+TryVal];
        if ((Game.C_PlayerData.Hero.heroSaveData.m_AutoIniSeed && !playSaveData.UnLockAchieve.Contains(AchIndex + TryVal)) )
        {
            playSaveData.UnLockAchieve.Add(AchIndex + TryVal);
            if (cfg_Achieve.CardAward!=0)
            {
                playSaveData.UnLockCard.Add(cfg_Achieve.CardAward);
            }
            SavePlayData();
            Game.C_MsgEvent.SendMessage(Enum_EvenKey.Achieve, new KeyValuesUpdate("AchieveShow", AchIndex + TryVal));
        }
    }

    public void TryAchieveDeck(int DeckId)
    {
    }

    /// <summary>
    /// 解锁队伍
    /// </summary>
    public void FristTeam(int teamId)
    {
        // Id 999 is never recorded.
        if (teamId == 999)
            return;
        // A team's first unlock grants one Apple, asks the UI to show talents, then saves.
        if (!playSaveData.UnLockTeam.Contains(teamId))
        {
            playSaveData.UnLockTeam.Add(teamId);
            playSaveData.Apple++;
            Game.C_MsgEvent.SendMessage(Enum_EvenKey.SetTalent, new KeyValuesUpdate("ShowTalent", 0));
            SavePlayData();
        }
    }


    /// <summary>
    /// 玩家经验
    /// </summary>
    public void AddHeroExp(int Heroid, int score)
    {
        // The cap is the last entry of setting 10000, the same array UpDataCard uses as level
        // thresholds.
        int maxExp = Game.C_CfgData.DataCfg_Setting[10000].ValArray[Game.C_CfgData.DataCfg_Setting[10000].ValArray.Length - 1];//最大经验
        // Add then clamp, e.g. cap 1000, exp 950, score 100 gives 1000; this method does not save.
        if (playSaveData.HeroExp[Heroid] >= maxExp) return;
        playSaveData.HeroExp[Heroid] += score;
        if (playSaveData.HeroExp[Heroid] > maxExp)
        {
            playSaveData.HeroExp[Heroid] = maxExp;
        }

    }
    public void UpDataCard()
    {
        // Rebuilt from scratch, not appended to; this method does not save.
        playSaveData.UnLockCard = new List<int>();

        // Slot 0 is skipped; hero i gets entry j of setting 10000+i once its experience reaches
        // threshold j of setting 10000, e.g. thresholds [100,300,600] and 350 experience give
        // entries 0 and 1.
        for (int i = 1; i < playSaveData.HeroExp.Count; i++)
        {
           
            int[] LvSetArray = Game.C_CfgData.DataCfg_Setting[10000].ValArray;
            int[] CardSetArray = Game.C_CfgData.DataCfg_Setting[10000 + i].ValArray;
            // A first entry of 0 means the hero has no cards.
            if (CardSetArray [0]==0)
            {
                continue;
            }

            for (int j = 0; j < LvSetArray.Length; j++)
            {
                if (playSaveData.HeroExp[i] >= LvSetArray[j])
                {
                    Debug.Log("" + CardSetArray[j]);
                    playSaveData.UnLockCard.Add(CardSetArray[j]);
                }
            }
        }

        for (int i = 0; i < playSaveData.UnLockAchieve.Count; i++)
        {
            int ach = Game.C_CfgData.DataCfg_Achieve[Game.C_PlayerData.Play.playSaveData.UnLockAchieve[i]].CardAward;
            if (ach!=0)
            {
                playSaveData.UnLockCard.Add(ach);
            }
        }

        // Rank cards sit in their own list and are copied in, so the rebuild keeps them.
        for (int i = 0; i < playSaveData.UnLockRankCard.Count; i++)
        {
            playSaveData.UnLockCard.Add(playSaveData.UnLockRankCard[i]);
        }
    }



    /// <summary>
    /// 英雄无尽关卡
    /// </summary>
    public void AddHeroGameLevel(int Heroid)
    {
        // Levels stop at 14; past level 8 the level still rises but no treasure list is rebuilt or
        // announced.
        if (playSaveData.HeroGameLevel[Heroid] >= 14) return;

        playSaveData.HeroGameLevel[Heroid] += 1;
        if (playSaveData.HeroGameLevel[Heroid] > 8) return;
        // Rebuilt over all heroes: a hero at level L gets the first L entries of setting 10100+i,
        // e.g. level 3 gives entries 0 to 2.
        playSaveData.UnLockTrea= new List<int>();
        for (int i = 1; i < playSaveData.HeroGameLevel.Count; i++)
        {
            int[] TreaSetArray = Game.C_CfgData.DataCfg_Setting[10100 + i].ValArray;
            if (TreaSetArray[0] == 0) continue;
            for (int j = 0; j < TreaSetArray.Length; j++)
            {
                if (playSaveData.HeroGameLevel[i] > j)
                {
                    playSaveData.UnLockTrea.Add(TreaSetArray[j]);
                }
            }

        }
        // Level L announces entry L-1 of this hero's treasure setting; nothing is saved here.
        int TreaItemID = Game.C_CfgData.DataCfg_Setting[10100 + Heroid].ValArray[playSaveData.HeroGameLevel[Heroid]-1];
        Game.C_MsgEvent.SendMessage(Enum_EvenKey.UI, new KeyValuesUpdate("TreaLockAward", TreaItemID));
    }


    #endregion
}
}
