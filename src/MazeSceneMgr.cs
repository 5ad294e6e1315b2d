/*
 * Entering the maze scene shows map and UI forms; loading is empty.
 */
using UnityEngine;

namespace WELRINOR
{
public class MazeSceneMgr 
{
    public void SceneLoadRes()
    { }
    public void SceneEnter()
    {
        Game.C_UI.ShowUIForms("UIMaze_Map");
        Game.C_UI.ShowUIForms("UIMaze_UI");
    }
}
}
