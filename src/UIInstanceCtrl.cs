using UnityEngine;

/// <summary>
/// Marks a UI object that the game reports by its instance id (0: not reported).
/// </summary>
public class UIInstanceCtrl : MonoBehaviour
{
    public int instanceID;

    public void AddToMng()
    {
        GameCenter.uIMng.AddUIInstance(this);
    }
}
