/*
 * Pairs a pooled mesh with its power-up type; Release returns the mesh to the pool once and clears
 * it.
 */
using UnityEngine;

public class PowerUpObject {
	public AVManagedGameObject mesh;
	public PowerUpType type;

	public PowerUpObject(AVManagedGameObject _mesh, PowerUpType _type)
	{
		mesh = _mesh;
		type = _type;
	}

	public void Release()
	{
		if (mesh != null) {
			PoolingManager.Recycle(mesh);
			mesh=null;
		}
	}
}
