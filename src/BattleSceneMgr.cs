/*
 * Entering the battle scene shows two UI forms; resource loading is empty.
 */
using UnityEngine;

namespace WELRINOR
{
public class BattleSceneMgr 
{
    public void SceneLoadRes()
    { }
    public void SceneEnter()
    {
        Game.C_UI.ShowUIForms("UIBattle");
        Game.C_UI.ShowUIForms("UIBattle_UI");
    }
}
}
