/*
 * Marks spherical areas where jumping is blocked. Each zone adds itself to a static list in Start
 * and leaves it in OnDestroy, and IsInNoJumpZone reports whether a point lies inside any active
 * zone.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class NoJumpZone : MonoBehaviour {
  
	public float Radius=1;

	GameObject m_CachedGameObject;
	Transform m_CachedTransform;

	#region Static Methods
	static List<NoJumpZone> _NoJumpZones = new List<NoJumpZone>();
	static int _ZoneIndex;

	public static bool IsInNoJumpZone (Vector3 position)
	{
		_ZoneIndex=0;
		while(_ZoneIndex<_NoJumpZones.Count)
		{
			if( _NoJumpZones[_ZoneIndex].IsVectorInZone(position))
			{
				return true;
			}
			_ZoneIndex++;
		}
		return false;
	}
	#endregion

	public void Start()
	{
		m_CachedGameObject=gameObject;
		m_CachedTransform=m_CachedGameObject.transform;

		// Zones are added to the shared list here and removed from it when destroyed.
		_NoJumpZones.Add(this);

	}

	void OnDestroy()
	{
		_NoJumpZones.Remove(this);
	}

	bool IsVectorInZone(Vector3 position)
	{
		// Compares squared distance with Radius squared, so radius 2 accepts points closer than 2
		// units; a point exactly on the edge counts as outside, and an inactive zone never
		// matches.
		if(m_CachedGameObject.activeInHierarchy && (Vector3.SqrMagnitude(position-m_CachedTransform.position)<Radius*Radius) )
		{
			return true;
		}
		
		return false;

	}

	void OnDrawGizmos()
	{
		Gizmos.DrawWireSphere(m_CachedTransform.position,Radius);
		Gizmos.DrawWireCube(m_CachedTransform.position,new Vector3(Radius*2,Radius*2,Radius*2));
	}

}
