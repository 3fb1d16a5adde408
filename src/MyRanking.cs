/*
 * Counts launches in PlayerPrefs and, on the first Start per process, shows a rating panel at a
 * set launch count and periodically after, unless rating was already pressed; pressing rate stores
 * that flag, hides the panel and opens the store page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MyRanking : MonoBehaviour
{
    public GameObject m_panel;
    public int m_TimeShowRakingFirsttime;
    public int m_TimeShowRakingNextFirsttime;
    public string m_StringPagePage;
    int m_PlayTimeCount;
    /// <summary>
    /// Static, so the count advances once per process even if the scene reloads.
    /// </summary>
    public static bool m_isFirstLoadGame=true;
    int m_isPressPlay;
    void Start()
    {
        if (m_isFirstLoadGame)
        {
            m_isFirstLoadGame = false;
            Load();
            m_PlayTimeCount++;
            PlayerPrefs.SetInt("AAA",m_PlayTimeCount);
            if (m_isPressPlay == 0)//neu chua nhan
            {
                // Example: first 3, next 5 shows at launch counts 3, 8, 13.
                if ((m_PlayTimeCount == m_TimeShowRakingFirsttime) || (m_PlayTimeCount> m_TimeShowRakingFirsttime && (m_PlayTimeCount - m_TimeShowRakingFirsttime) % m_TimeShowRakingNextFirsttime == 0))
                {
                    m_panel.SetActive(true);
                }
            }
        }
    }
    public void Load()
    {
        // Both keys default to 0 on a first install.
        m_PlayTimeCount = PlayerPrefs.GetInt("AAA",0);
        m_isPressPlay = PlayerPrefs.GetInt("BBB",0);
    }
    void Update()
    {

    }

    public void PressRate()
    {
        m_isPressPlay = 1;
        PlayerPrefs.SetInt("BBB",m_isPressPlay);
        StartCoroutine("WaitAndRate");
    }
    public void PressNo()
    {
        m_panel.SetActive(false);
    }
    IEnumerator WaitAndRate()
    {
        m_panel.SetActive(false);
        // Waits a quarter second after hiding the panel, before leaving for the store.
        yield return new WaitForSeconds(0.25f);
        Application.OpenURL("market://details?id=" + m_StringPagePage);
    }
}
