/*
 * Lets an effect object remove itself by destroying its GameObject.
 */
using UnityEngine;

public class TexEffects : MonoBehaviour
{
    void DestroyThis()
    {
        Destroy(gameObject);
    }
	
}
