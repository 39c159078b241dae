using UnityEngine;

/// <summary>
/// A pooled object: a component of its GameObject, handed back with PoolingManager.Recycle.
/// </summary>
public class AVManagedGameObject : MonoBehaviour
{
}
