/*
 * Builds a level from a JSON text asset loaded through Resources. LoadLevel sets the target sum
 * and the countdown timer, then passes each entry of "items" to LoadItem. LoadItem creates the
 * prefab, scales the item's position from a 1136x640 layout to the current screen, turns it into a
 * world position, registers the Item with m_AGameLevel and makes it a child of that object.
 */
using UnityEngine;
using SimpleJSON;


public class ALevel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to the last ALevel to wake.
    /// </summary>
    public static ALevel instance;
    /// <summary>
    /// Indexed by each item's type_id minus one, so type_id 1 uses element 0.
    /// </summary>
    public GameObject[] m_PreFab;
    public LevelInfo m_AGameLevel;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
       

    }

    void Update()
    {

    }
    static string ReadString(string path)
    {
        TextAsset txt = Resources.Load(path) as TextAsset;
        return txt.text;
    }
    public void LoadLevel(int level)
    {
        string levelText = ReadString("LevelText/lv" + level);
        JSONNode parsedNode = JSON.Parse(levelText);

        LevelInfo.instance.m_target= parsedNode["targetSum"].AsInt;
        GamePlay.m_TimerCoutDown = parsedNode["time"].AsInt;
        int length =( parsedNode["items"]).Count;
        for(int i=0;i<length;i++)
        {
            // Item indices start at 1, so the first JSON entry gets index 1. loadGameState depends
            // on this, because it stops reading at the first value that is not positive.
            LoadItem(i+1, parsedNode["items"][i]["type_id"].AsInt-1, parsedNode["items"][i]["x"].AsInt, parsedNode["items"][i]["y"].AsInt);
        }
    }


    public void LoadItem(int idindex, int type, int x, int y)
    {
        // These ratios map the 1136x640 layout to the camera's pixel size. For example, x 568 on a
        // camera 2272 pixels wide becomes 1136.
        float sizeW = Camera.main.pixelWidth / 1136f;
        float sizeH = Camera.main.pixelHeight / 640f;

        x = (int)(x * sizeW);
        y = (int)(y * sizeH);
        // The cast relies on the prefab being a GameObject, and a type outside m_PreFab throws.
        GameObject temp = (GameObject)Instantiate(m_PreFab[type]);
       

     
        Item item = temp.GetComponent<Item>();
        if (item.m_ItemType == TYPE_ITEM.TYPE_MOUSE_DIAMOND || item.m_ItemType == TYPE_ITEM.TYPE_MOUSE_NONE || item.m_ItemType == TYPE_ITEM.TYPE_MOUSE_TNTBOOM)
        {
            // Mouse items with an even index get m_isRight true and those with an odd index get
            // false.
            temp.GetComponent<Mouse>().m_isRight = idindex % 2 == 0;
        }
        item.m_Index = idindex;
        m_AGameLevel.AddIndexToListLive(item);
        // z is 0, so with a perspective camera every item lands on the camera's near plane.
        temp.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0));
        temp.transform.parent = m_AGameLevel.gameObject.transform; 
    }

}
