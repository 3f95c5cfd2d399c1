using UnityEngine;

/// <summary>
/// The scene loader of the test scene, kept across its level loads.
/// </summary>
public class SceneLoadUtil : MonoBehaviour
{
}
