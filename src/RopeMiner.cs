/*
 * Swings the rope's pivot back and forth and draws the rope and laser lines out to the hook. Start
 * publishes this component through the static instance, stores the starting rotation, and shows
 * only the default hook sprite, with the through sprite and the laser hidden. While the action
 * state is TYPE_INIT, Update calls GamePlay.initGamePlay every frame. Otherwise, and only while
 * GamePlay.m_gamePlaying is true, it stretches the rope's LineRenderer from the pivot to the hook.
 * FixedUpdate swings the pivot only in TYPE_IDE, then refreshes the laser line.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RopeMiner : MonoBehaviour
{
    public Transform m_Hook;
    public GameObject m_HookDefaultSprite;
    public GameObject m_ThroughtSprite;
    public Item m_ItemHold;
    public GameObject m_ObjectLaser;
    public Transform m_TranformLaserPos;

    public Vector3 angles;
    public STATE_Action m_typeAction = STATE_Action.TYPE_INIT;


    private Vector3 initAngles;

    public static RopeMiner instance;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        initAngles = transform.eulerAngles;
        m_timePlay = 0;

        m_HookDefaultSprite.SetActive(true);
        m_ThroughtSprite.SetActive(false);
        m_ObjectLaser.SetActive(false);


    }

    // Update is called once per frame
    void Update()
    {
        if (m_typeAction == STATE_Action.TYPE_INIT)
        {
            GamePlay.initGamePlay();
        }
        else
        {
            if (GamePlay.m_gamePlaying == false)
            {
                return;
            }

            // Point 1 follows the pivot and point 0 follows the hook, so the rope stays attached
            // while the hook moves.
            gameObject.GetComponent<LineRenderer>().SetPosition(1, transform.position);
            gameObject.GetComponent<LineRenderer>().SetPosition(0, m_Hook.position);

        }
    }

    private float m_timePlay = 0;
    public float speed = 5.0f;
    public float angleMax = 70;
    private void FixedUpdate()
    {
        if (GamePlay.m_gamePlaying == false)
        {
            return;
        }

        if (speed > 0 && m_typeAction == STATE_Action.TYPE_IDE)
        {
            // The timer advances only while idle, so after a launch the swing resumes from the
            // same phase instead of jumping.
            m_timePlay += Time.deltaTime;
            // The angle is sin(t * speed) * angleMax, so it stays within plus or minus angleMax
            // degrees. With speed 5, one full swing cycle takes 2π/5, about 1.26 seconds.
            transform.rotation = Quaternion.Euler(0, 0, Mathf.Sin(m_timePlay * speed) * angleMax);
        }

        updateLaserPos();
    }

    public void updateLaserPos()
    {
        m_ObjectLaser.GetComponent<LineRenderer>().SetPosition(0, m_TranformLaserPos.position);
        m_ObjectLaser.GetComponent<LineRenderer>().SetPosition(1, m_Hook.position);
    }
}
