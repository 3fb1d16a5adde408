using UnityEngine;

/// <summary>
/// Ints saved in PlayerPrefs slot by slot, under the name followed by the slot's index.
/// </summary>
public class SuperArrayInt
{
    public int[] NUM;
    string m_Name;

    public SuperArrayInt(int size, int startValue, string name)
    {
        m_Name = name;
        NUM = new int[size];
        for (int i = 0; i < size; i++)
        {
            NUM[i] = PlayerPrefs.GetInt(name + i, startValue);
        }
    }

    public void SetAll(int value)
    {
        for (int i = 0; i < NUM.Length; i++)
        {
            NUM[i] = value;
        }
    }

    public void Save()
    {
        for (int i = 0; i < NUM.Length; i++)
        {
            PlayerPrefs.SetInt(m_Name + i, NUM[i]);
        }
    }
}
