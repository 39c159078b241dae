using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps recycled objects, inactive, for reuse.
/// </summary>
public static class PoolingManager
{
    static Stack<AVManagedGameObject> m_Pool = new Stack<AVManagedGameObject>();

    public static void Recycle(AVManagedGameObject managed)
    {
        managed.gameObject.SetActive(false);
        m_Pool.Push(managed);
    }
}
