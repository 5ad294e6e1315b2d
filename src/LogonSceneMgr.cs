/*
 * Entering the logon scene shows the UILogon form; loading is empty.
 */
using UnityEngine;

namespace WELRINOR
{
public class LogonSceneMgr 
{
    public void SceneLoadRes()
    { }
    public void SceneEnter()
    {
        Game.C_UI.ShowUIForms("UILogon");
    }
}
}
