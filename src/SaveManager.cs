/*
 * Holds the persistent game values as static SuperInt fields, each built with a default value and
 * a key string. load must run before any field is used. Save calls load itself if m_Boom is still
 * null, but Reset does not, so load must already have run. Save writes every field. Reset sets
 * every field except m_BestScore back to its default and saves it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveManager : MonoBehaviour
{


    //init Var
    public static SuperInt m_Boom;
    public static SuperInt m_TimeAdd;
    public static SuperInt m_Power;
    public static SuperInt m_Laser;
    public static SuperInt m_Through;
    public static SuperInt m_ScoreCurrent;
    public static SuperInt m_BestScore;
    public static SuperInt m_CurrentLevel;
    public static SuperInt m_IsSaveIngame;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static void load()
    {
        // Every counter starts at 0 except the current level, which starts at 1.
        m_Boom = new SuperInt(0, "BOOM");
        m_TimeAdd = new SuperInt(0, "TIMEADD");
        m_Power = new SuperInt(0, "POWER");
        m_Laser = new SuperInt(0, "LASER");
        m_Through = new SuperInt(0, "THROUGHT");
        m_ScoreCurrent = new SuperInt(0, "SCORE");
        m_BestScore = new SuperInt(0, "BESTSCORE");

        m_CurrentLevel = new SuperInt(1, "CURRENT_LEVEL");
        m_IsSaveIngame = new SuperInt(0, "CURRENT_LOADING");

    }

    public static void Save()
    {
        // A null m_Boom is taken to mean that load has not run yet.
        if (m_Boom == null)
        {
            load();
        }

        m_Boom.Save();
        m_TimeAdd.Save();
        m_Power.Save();
        m_Laser.Save();
        m_Through.Save();
        m_ScoreCurrent.Save();
        m_BestScore.Save();
        m_IsSaveIngame.Save();
        m_CurrentLevel.Save();
    }
    public static void Reset()
    {
        m_Boom.SetAndSave(0);
        m_TimeAdd.SetAndSave(0);
        m_Power.SetAndSave(0);
        m_Laser.SetAndSave(0);
        m_Through.SetAndSave(0);
        m_ScoreCurrent.SetAndSave(0);
        m_IsSaveIngame.SetAndSave(0);
        // Logs the level before it is reset to 1.
        Debug.Log(m_CurrentLevel.NUM);
        m_CurrentLevel.SetAndSave(1);

       
    }

}
