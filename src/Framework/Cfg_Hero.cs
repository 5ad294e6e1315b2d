/*
 * One row of the Hero config table, holding MzSkillCoolDown.
 */
namespace WELRINOR
{
    public class Cfg_Hero
    {
        public int MzSkillCoolDown;
    }
}
