/*
 * A PlayMaker state action that takes one instance of a prefab from the PathologicalGames pool
 * named by poolName, reparents it and stores it. It handles the transform the same way as a plain
 * Instantiate would: it resets the local position to zero, the rotation to identity and the scale
 * to one. Only the source of the object differs.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("WeldeTix")]
	[Tooltip("Создает объект и делает его дочерним")]
	public class CreateObjectParentPool : FsmStateAction
	{
		[RequiredField]
		[Tooltip("GameObject to create. Usually a Prefab.")]
		public FsmGameObject gameObject;
        [UIHint(UIHint.FsmString)]
        [Tooltip("Pool name")]
        public FsmString poolName;
        [Tooltip("The new parent for the Game Object.")]
		public FsmGameObject parent;
        [UIHint(UIHint.Variable)]
		[Tooltip("Optionally store the created object.")]
		public FsmGameObject storeObject;
		
		public override void Reset()
		{
			gameObject = null;
			poolName = null;
			parent = null;
			storeObject = null;
		}
		
		public override void OnEnter()
		{
			GameObject go = gameObject.Value;
			
			if (go != null)
			{								

                // Spawn takes the prefab GameObject here and returns its Transform, which is why
                // .gameObject is needed when storing.
                Transform newObject = PathologicalGames.PoolManager.Pools[poolName.Value].Spawn(go);

                //set position and rotation
                newObject.transform.parent = parent.Value == null ? null : parent.Value.transform;
                newObject.transform.localPosition = Vector3.zero;
                newObject.transform.localRotation = Quaternion.identity;
                newObject.transform.localScale = Vector3.one;

                // store the Game Object
                storeObject.Value = newObject.gameObject;

				// we finish immediately - we only want to create one Object
				Finish();
			}
		}
	}
}
