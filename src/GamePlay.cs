using UnityEngine;

public class GamePlay : MonoBehaviour
{
    public static float m_TimerCoutDown;
    public static bool m_gamePlaying;
    public static bool m_IsNewGame;

    /// <summary>
    /// Called by RopeMiner while it is in TYPE_INIT: loads the current level, resumes it where one
    /// was left in play, and starts the game.
    /// </summary>
    public static void initGamePlay()
    {
        if (SaveManager.m_Boom == null)
        {
            SaveManager.load();
        }
        ALevel.instance.LoadLevel(SaveManager.m_CurrentLevel.NUM);
        if (SaveManager.m_IsSaveIngame.NUM == 1)
        {
            // loadGameState restores the rope's state and fills the deleted list, which
            // checkAllItem then applies to the items just loaded.
            LevelInfo.instance.loadGameState();
            LevelInfo.instance.checkAllItem();
        }
        else
        {
            RopeMiner.instance.m_typeAction = STATE_Action.TYPE_IDE;
        }
        m_gamePlaying = true;
    }

    /// <summary>
    /// Leaving a level in play saves it, and the next launch resumes it.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause && m_gamePlaying)
        {
            LevelInfo.instance.saveGameState();
            SaveManager.m_IsSaveIngame.SetAndSave(1);
        }
    }
}
