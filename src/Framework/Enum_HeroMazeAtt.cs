/*
 * Key of HeroSaveData.m_HeroMazeAtt, whose PetCoolDown entry starts at 0.
 */
namespace WELRINOR
{
    public enum Enum_HeroMazeAtt
    {
        PetCoolDown,
    }
}
