/*
 * Spawns NumToSpawn LightningFX copies once whenever Spawn is true, clearing the flag first, and
 * points each at EndPoint's transform when one is set.
 */
using UnityEngine;

public class LightningGenerator : MonoBehaviour
{
	public LightningFX LightningPrefab;
	public GameObject EndPoint;
	public int NumToSpawn = 5;
	public bool Spawn = true;

	void Update()
	{
		if (Spawn)
		{
			Spawn = false;
			for (int i = 0; i < NumToSpawn; i++)
			{
				var obj = Instantiate(LightningPrefab.gameObject, transform.position, Quaternion.identity) as GameObject;
				if (EndPoint != null)
				{
					obj.GetComponent<LightningFX>().EndPoint = EndPoint.transform;
				}
			}
		}
	}
}
