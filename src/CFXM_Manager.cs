/*
 * Raises the render sorting order to 1000 for a particle system on this object and on each direct
 * child that has one; SetSorting must be called explicitly.
 */
using UnityEngine;

public class CFXM_Manager : MonoBehaviour 
{
	void Start()
	{
	}
		
	public void SetSorting()
	{
		ParticleSystem p = GetComponent<ParticleSystem>();
		if (p != null)
		{
			Renderer r = p.GetComponent<Renderer>();
			if (r != null)
			{
				r.sortingOrder = 1000;
			}
		}

		for (int i = 0; i < transform.childCount; i++)
		{
			ParticleSystem ps = transform.GetChild(i).GetComponent<ParticleSystem>();
			if (ps == null) continue;

			Renderer rend = ps.GetComponent<Renderer>();
			if (rend == null) continue;

			rend.sortingOrder = 1000;
		}
	}
}
