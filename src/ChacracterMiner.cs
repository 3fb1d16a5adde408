/*
 * Keeps the last-woken miner in a static field and plays a named state on its own Animator.
 */
using UnityEngine;

public class ChacracterMiner : MonoBehaviour
{
    public static ChacracterMiner instance;
    public static string m_Anim_Drap = "Drap";
    public static string m_Anim_Laught = "Laught";

    void Awake()
    {
        instance = this;
    }

    public void playAnim(string name)
    {
        GetComponent<Animator>().Play(name);
    }
}
