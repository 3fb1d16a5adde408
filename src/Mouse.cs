using UnityEngine;

/// <summary>
/// Sits beside Item on the mouse prefabs.
/// </summary>
public class Mouse : MonoBehaviour
{
    public bool m_isRight;
}
