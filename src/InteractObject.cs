using UnityEngine;

/// <summary>
/// An object of the scene that the player can interact with.
/// </summary>
public class InteractObject : MonoBehaviour
{
}
