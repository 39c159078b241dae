using UnityEngine;
using System.Collections;

/// <summary>
/// Tweens shared by the menus; they run as coroutines on one hidden object.
/// </summary>
public class AVUtility : MonoBehaviour
{
    static AVUtility m_Runner;

    /// <summary>
    /// Eases the object's localScale from its current value to scale over time, ending exactly on it.
    /// </summary>
    public static void TweenScaleEaseInOut(GameObject target, float time, Vector3 scale)
    {
        if (m_Runner == null)
        {
            m_Runner = new GameObject().AddComponent<AVUtility>();
        }
        m_Runner.StartCoroutine(TweenScale(target.transform, time, scale));
    }

    static IEnumerator TweenScale(Transform target, float time, Vector3 scale)
    {
        Vector3 from = target.localScale;
        for (float elapsed = 0; elapsed < time; elapsed += Time.deltaTime)
        {
            float t = elapsed / time;
            target.localScale = Vector3.Lerp(from, scale, t * t * (3 - 2 * t));
            yield return null;
        }
        target.localScale = scale;
    }
}
