using UnityEngine;

namespace WELRINOR
{
    public class SceneManager
    {
        public int SceneId;

        public void LoadScene(SceneEnum scene)
        {
            LoadScene((int)scene);
        }

        /// <summary>
        /// Destroys every form, then lets the scene's manager load and enter it. Main and City have no
        /// manager in this code, so they load empty.
        /// </summary>
        public void LoadScene(int sceneId)
        {
            Game.C_UI.DestroyAllUIForms();
            SceneId = sceneId;
            Debug.Log("LoadScene " + (SceneEnum)sceneId);
            dynamic mgr = sceneId switch
            {
                (int)SceneEnum.Logon => new LogonSceneMgr(),
                (int)SceneEnum.Maze => new MazeSceneMgr(),
                (int)SceneEnum.Battle => new BattleSceneMgr(),
                _ => null,
            };
            if (mgr == null)
            {
                Debug.Log("Scene " + (SceneEnum)sceneId + " has no manager in this code: it loads empty");
                return;
            }
            mgr.SceneLoadRes();
            mgr.SceneEnter();
        }
    }
}
