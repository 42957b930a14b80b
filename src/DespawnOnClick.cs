/*
 * Clicking this object's collider passes it to SmartPool.Despawn.
 */
using UnityEngine;

public class DespawnOnClick : MonoBehaviour 
{
    void Start() 
    {

    }
	
    void Update() 
    {
	
    }

    void OnMouseDown()
    {        
        SmartPool.Despawn(gameObject);
    }
}
