using UnityEngine;

/// <summary>
/// An int saved in PlayerPrefs under its name; it starts from the saved value, else the start value.
/// </summary>
public class SuperInt
{
    public int NUM;
    string m_Name;

    public SuperInt(int startValue, string name)
    {
        m_Name = name;
        NUM = PlayerPrefs.GetInt(name, startValue);
    }

    public void Save()
    {
        PlayerPrefs.SetInt(m_Name, NUM);
    }

    public void SetAndSave(int value)
    {
        NUM = value;
        Save();
    }
}
