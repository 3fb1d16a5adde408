using UnityEngine;

public class Item : MonoBehaviour
{
    public TYPE_ITEM m_ItemType;
    public int m_Index;
    public bool isMoveFollow;

    Vector3 m_OffsetFromHook;
    float m_AngleFromRope;

    /// <summary>
    /// Records where the item sits from the hook and the rope's angle, which Update then keeps.
    /// </summary>
    public void calOffsetAngAngleWhenMoveFlow()
    {
        m_OffsetFromHook = transform.position - RopeMiner.instance.m_Hook.position;
        m_AngleFromRope = transform.eulerAngles.z - RopeMiner.instance.transform.eulerAngles.z;
    }

    void Update()
    {
        if (isMoveFollow)
        {
            transform.position = RopeMiner.instance.m_Hook.position + m_OffsetFromHook;
            transform.eulerAngles = new Vector3(0, 0, RopeMiner.instance.transform.eulerAngles.z + m_AngleFromRope);
        }
    }
}
