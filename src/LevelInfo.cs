/*
 * Tracks which items of the current level are live and which indices have been removed, and saves
 * or restores play state. saveGameState writes the deleted indices to one SuperArrayInt and writes
 * rope, hook, timer, score and effect values to another as scaled integers. loadGameState reads
 * them back in the same slot order. checkAllItem works from the deleted list and held index that
 * loadGameState fills, so those must be loaded first for it to act on them: it destroys removed
 * items and reattaches the held one to the rope.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
    public int m_target;
    /// <summary>
    /// Holds the m_Index of the item moving with the hook, or -1 when there is none. It is static,
    /// so it is shared across instances.
    /// </summary>
    public static int m_tempIndexMoveFoward=-1;
    private List<Item> m_ListIndexLive;
    private List<int> m_ListIndexDeleted;
    public int m_isEffectBoom;
    public int m_isEffectPower;


    public int m_isEffectThrought;
    public int m_isEffectLaser;
    public static LevelInfo instance;

    // Use this for initialization
    void Awake()
    {
        instance = this;

        m_ListIndexLive = new List<Item>();
        m_ListIndexDeleted = new List<int>();
        m_isEffectBoom = 0;
        m_isEffectPower = 0;
        m_isEffectThrought = 0;
        m_isEffectLaser = 0;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// A duplicate is only logged and is still added. The same applies in AddIndexToListLive.
    /// </summary>
    public void AddIndexToListDeleted(int i)
    {
        if (m_ListIndexDeleted.Contains(i))
        {
            Debug.Log("Co Loi duplicat Index");
        }
        m_ListIndexDeleted.Add(i);

    }

    public void AddIndexToListLive(Item i)
    {
        if (m_ListIndexLive.Contains(i))
        {
            Debug.Log("Co Loi duplicat Index");
        }
        m_ListIndexLive.Add(i);
    }
    public void DeleteIndexInListLive(Item i)
    {
        if (m_ListIndexLive.Contains(i))
        {
            m_ListIndexLive.Remove(i);
        }
    }
    public void saveGameState()
    {
        SuperArrayInt ListItem = new SuperArrayInt(50, -1, "LiveItem");
        // Slots that are not used keep -1, and the loader stops reading at the first of them.
        ListItem.SetAll(-1);
        for (int i = 0; i < m_ListIndexDeleted.Count; i++)
        {
            ListItem.NUM[i] = m_ListIndexDeleted[i];
        }
        ListItem.Save();
        //xac dinh dung do hook dai nhat
        m_tempIndexMoveFoward = -1;
        // Only the first live item with isMoveFollow set is recorded.
        for (int i = 0; i < m_ListIndexLive.Count; i++)
        {
            if (m_ListIndexLive[i].isMoveFollow)
            {
                m_tempIndexMoveFoward = m_ListIndexLive[i].m_Index;
                break;
            }
        }

        //2 save angle
        SuperArrayInt STATE_AND_ANGLE = new SuperArrayInt(30, 0, "STATE_AND_ANGLE");
        STATE_AND_ANGLE.NUM[0] = (int)RopeMiner.instance.m_typeAction;
        STATE_AND_ANGLE.NUM[1] = (int)RopeMiner.instance.transform.localEulerAngles.z;
        // Converts Unity's 0 to 360 range into -180 to 180. For example, 350 becomes -10.
        STATE_AND_ANGLE.NUM[1] = STATE_AND_ANGLE.NUM[1] > 180 ? STATE_AND_ANGLE.NUM[1] - 360 : STATE_AND_ANGLE.NUM[1];
        STATE_AND_ANGLE.NUM[2] = m_tempIndexMoveFoward;
        // Floats are stored as fixed-point integers: ×1000 for velocities, speed and timers,
        // ×10000 for positions. The cast truncates, so 0.12345 stored ×1000 becomes 123.
        STATE_AND_ANGLE.NUM[3] = (int)(HookMiner.instance.velocity.x * 1000);
        STATE_AND_ANGLE.NUM[4] = (int)(HookMiner.instance.velocity.y * 1000);
        STATE_AND_ANGLE.NUM[5] = (int)(RopeMiner.instance.transform.position.x * 10000);
        STATE_AND_ANGLE.NUM[6] = (int)(RopeMiner.instance.transform.position.y * 10000);
        STATE_AND_ANGLE.NUM[7] = (int)(RopeMiner.instance.transform.position.z * 10000);
        STATE_AND_ANGLE.NUM[8] = (int)(RopeMiner.instance.m_Hook.position.x * 10000);
        STATE_AND_ANGLE.NUM[9] = (int)(RopeMiner.instance.m_Hook.position.y * 10000);
        STATE_AND_ANGLE.NUM[10] = (int)(RopeMiner.instance.m_Hook.position.z * 10000);
        STATE_AND_ANGLE.NUM[11] = (int)(HookMiner.instance.m_speed * 1000);
        STATE_AND_ANGLE.NUM[12] = (int)GamePlay.m_TimerCoutDown;
        STATE_AND_ANGLE.NUM[13] = SaveManager.m_ScoreCurrent.NUM;
        STATE_AND_ANGLE.NUM[14] = m_isEffectPower;
        STATE_AND_ANGLE.NUM[15] = m_isEffectThrought;
        STATE_AND_ANGLE.NUM[16] = m_isEffectLaser;
        STATE_AND_ANGLE.NUM[17] = (int)(EffectManager.m_timeCountDownPower * 1000);
        STATE_AND_ANGLE.NUM[18] = (int)(EffectManager.m_TimeCountDownThrought * 1000);
        STATE_AND_ANGLE.NUM[19] = (int)(EffectManager.m_timeCountDownLaser * 1000);
        STATE_AND_ANGLE.Save();
        SaveManager.m_ScoreCurrent.Save();

    }
    public void loadGameState()
    {
        SuperArrayInt ListItem = new SuperArrayInt(50, -1, "LiveItem");

        // Because item indices start at 1, reading stops at the first -1 placeholder.
        for (int i = 0; ListItem.NUM[i] > 0; i++)
        {
            m_ListIndexDeleted.Add(ListItem.NUM[i]);
        }
        //2 save angle
        SuperArrayInt STATE_AND_ANGLE = new SuperArrayInt(30, 0, "STATE_AND_ANGLE");
        RopeMiner.instance.m_typeAction = (STATE_Action)(STATE_AND_ANGLE.NUM[0]);
        // A negative saved angle is accepted here, because eulerAngles takes any degree value.
        RopeMiner.instance.gameObject.transform.eulerAngles = new Vector3(0, 0, STATE_AND_ANGLE.NUM[1]);
        m_tempIndexMoveFoward = STATE_AND_ANGLE.NUM[2];
        HookMiner.instance.velocity.x = STATE_AND_ANGLE.NUM[3] / 1000f;
        HookMiner.instance.velocity.y = STATE_AND_ANGLE.NUM[4] / 1000f;
        RopeMiner.instance.transform.position = new Vector3(STATE_AND_ANGLE.NUM[5] / 10000f, STATE_AND_ANGLE.NUM[6] / 10000f, STATE_AND_ANGLE.NUM[7] / 10000f);
        RopeMiner.instance.m_Hook.position = new Vector3(STATE_AND_ANGLE.NUM[8] / 10000f, STATE_AND_ANGLE.NUM[9] / 10000f, STATE_AND_ANGLE.NUM[10] / 10000f);
        HookMiner.instance.m_speed = STATE_AND_ANGLE.NUM[11] / 1000f;
        GamePlay.m_TimerCoutDown = STATE_AND_ANGLE.NUM[12];
        SaveManager.m_ScoreCurrent.NUM = STATE_AND_ANGLE.NUM[13];
        m_isEffectPower = STATE_AND_ANGLE.NUM[14];
        m_isEffectThrought = STATE_AND_ANGLE.NUM[15];
        m_isEffectLaser = STATE_AND_ANGLE.NUM[16];
        EffectManager.m_timeCountDownPower = STATE_AND_ANGLE.NUM[17] / 1000f;
        EffectManager.m_TimeCountDownThrought = STATE_AND_ANGLE.NUM[18] / 1000f;
        EffectManager.m_timeCountDownLaser = STATE_AND_ANGLE.NUM[19] / 1000f;
        // Restarts each effect countdown from the restored remaining time.
        EffectManager.instance.initTimeCountDownPower(EffectManager.m_timeCountDownPower);
        EffectManager.instance.initTimeCountDownThrought(EffectManager.m_TimeCountDownThrought);
        EffectManager.instance.initTimeCountDownLaser(EffectManager.m_timeCountDownLaser);

        //state
        if (RopeMiner.instance.m_typeAction == STATE_Action.TYPE_DRAP)
        {
            ChacracterMiner.instance.playAnim(ChacracterMiner.m_Anim_Drap);
        }
        else if (RopeMiner.instance.m_typeAction == STATE_Action.TYPE_LAUCHE)
        {
            ChacracterMiner.instance.playAnim(ChacracterMiner.m_Anim_Laught);
        }
    }
    public void checkAllItem()
    {
        for (int i = 0; i < m_ListIndexLive.Count; i++)
        {
            if (IsDeleted(m_ListIndexLive[i].m_Index))
            {
                Destroy(m_ListIndexLive[i].gameObject);
                DeleteIndexInListLive(m_ListIndexLive[i]);
                // Remove shifts later items down by one, so the index steps back to check the item
                // that moved into this slot. For example, after removing at i=2, i-- and the
                // loop's i++ revisit slot 2.
                i--;
                continue;
            }
            if (m_tempIndexMoveFoward == m_ListIndexLive[i].m_Index)
            {
                // Restores the hooked item: the rope holds it again and its follow offset is
                // worked out again from the current positions.
                RopeMiner.instance.m_ItemHold = m_ListIndexLive[i];
                m_ListIndexLive[i].isMoveFollow = true;
                m_ListIndexLive[i].calOffsetAngAngleWhenMoveFlow();
            }
        }
    }
    public bool IsDeleted(int index)
    {
        // This is a linear search over the deleted indices.
        return m_ListIndexDeleted.Contains(index);
    }
}
