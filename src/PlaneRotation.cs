/*
 * Caches its own Transform on Start; Update does nothing.
 */
using UnityEngine;

public class PlaneRotation : MonoBehaviour
{
	private Transform m_transform;
	
	void Start()
	{
		m_transform = transform;
	}
	void Update()
	{
	}
}
