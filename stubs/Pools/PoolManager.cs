// Stand-in for the PoolManager library (PathologicalGames), not the real one: a SpawnPool registers
// itself under its name when it wakes, and spawns by reusing one of its own inactive instances of a
// prefab or by copying the prefab.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        /// <summary>The name the pool is registered under; the GameObject's name when left empty.</summary>
        public string poolName = "";

        readonly List<KeyValuePair<GameObject, GameObject>> instances = new List<KeyValuePair<GameObject, GameObject>>();

        void Awake()
        {
            if (string.IsNullOrEmpty(poolName)) poolName = gameObject.name;
            PoolManager.Pools[poolName] = this;
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            GameObject instance = null;
            foreach (KeyValuePair<GameObject, GameObject> pair in instances)
                if (pair.Key == prefab.gameObject && !pair.Value.activeSelf)
                {
                    instance = pair.Value;
                    break;
                }
            if (instance == null)
            {
                instance = (GameObject)Instantiate(prefab.gameObject);
                instances.Add(new KeyValuePair<GameObject, GameObject>(prefab.gameObject, instance));
            }
            instance.transform.parent = null;
            instance.transform.position = pos;
            instance.transform.localRotation = rot;
            instance.SetActive(true);
            return instance.transform;
        }

        public Transform Spawn(GameObject prefab)
        {
            return Spawn(prefab.transform, prefab.transform.position, Quaternion.Euler(prefab.transform.eulerAngles));
        }
    }
}
