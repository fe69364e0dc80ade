using UnityEngine;

/// <summary>
/// Marks a place where the cart starts or respawns; only its transform is read.
/// </summary>
public class SpawnPoint : MonoBehaviour
{
}
