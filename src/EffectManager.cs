using UnityEngine;

/// <summary>
/// Counts down the power, pass-through and laser effects while their LevelInfo flags are 1, and
/// shows the laser and the pass-through hook while theirs run.
/// </summary>
public class EffectManager : MonoBehaviour
{
    public static EffectManager instance;
    public static float m_timeCountDownPower;
    public static float m_TimeCountDownThrought;
    public static float m_timeCountDownLaser;

    void Awake()
    {
        instance = this;
    }

    public void initTimeCountDownPower(float time)
    {
        m_timeCountDownPower = time;
    }

    public void initTimeCountDownThrought(float time)
    {
        m_TimeCountDownThrought = time;
    }

    public void initTimeCountDownLaser(float time)
    {
        m_timeCountDownLaser = time;
    }

    void Update()
    {
        LevelInfo level = LevelInfo.instance;
        m_timeCountDownPower = countDown(ref level.m_isEffectPower, m_timeCountDownPower);
        m_TimeCountDownThrought = countDown(ref level.m_isEffectThrought, m_TimeCountDownThrought);
        m_timeCountDownLaser = countDown(ref level.m_isEffectLaser, m_timeCountDownLaser);

        RopeMiner.instance.m_ObjectLaser.SetActive(level.m_isEffectLaser == 1);
        RopeMiner.instance.m_ThroughtSprite.SetActive(level.m_isEffectThrought == 1);
        RopeMiner.instance.m_HookDefaultSprite.SetActive(level.m_isEffectThrought != 1);
    }

    /// <summary>
    /// Takes this frame off the time left while the flag is 1; at 0 the flag goes back to 0.
    /// </summary>
    static float countDown(ref int flag, float time)
    {
        if (flag != 1)
        {
            return time;
        }
        time -= Time.deltaTime;
        if (time <= 0)
        {
            flag = 0;
            time = 0;
        }
        return time;
    }
}
