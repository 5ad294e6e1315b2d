namespace WELRINOR
{
    public class HeroData
    {
        public HeroSaveData heroSaveData;

        /// <summary>
        /// Loads the stored hero, or makes a new one from these values when there is none.
        /// </summary>
        public void IniPalyerHeroData(int heroId, int petId, int mzSkillId, int baseCard, int gold)
        {
            if (Tools.ExistPersistentData("SaveHero"))
            {
                heroSaveData = Tools.LoadPersistentData<HeroSaveData>("SaveHero");
                return;
            }
            heroSaveData = new HeroSaveData { m_HeroId = heroId, m_PetId = petId, m_MzSkill_Id = mzSkillId, m_BaseCard = baseCard, m_HeroGold = gold };
        }

        public void SaveHeroSaveData()
        {
            Tools.SavePersistentData("SaveHero", heroSaveData);
        }

        public void DeleteHeroData()
        {
            Tools.DestroyPersistentData("SaveHero");
        }
    }
}
