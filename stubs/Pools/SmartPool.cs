// Stand-in for the SmartPool library, not the real one: despawning takes the object back inactive,
// ready to be reused by the pool that spawned it.
using UnityEngine;

public class SmartPool
{
    public static void Despawn(GameObject obj)
    {
        obj.SetActive(false);
    }
}
