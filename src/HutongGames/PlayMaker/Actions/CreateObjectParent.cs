/*
 * A PlayMaker state action that instantiates a prefab, parents it to an optional GameObject and
 * stores the new instance. Its local position, rotation and scale are reset, so it sits at the
 * parent's origin with the parent's orientation and scale, or at the world origin with identity
 * values when there is no parent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("WeldeTix")]
	[Tooltip("Создает объект и делает его дочерним")]
	public class CreateObjectParent : FsmStateAction
	{
		[RequiredField]
		[Tooltip("GameObject to create. Usually a Prefab.")]
		public FsmGameObject gameObject;
		[Tooltip("The new parent for the Game Object.")]
		public FsmGameObject parent;
        [UIHint(UIHint.Variable)]
		[Tooltip("Optionally store the created object.")]
		public FsmGameObject storeObject;
		
		public override void Reset()
		{
			gameObject = null;
			parent = null;
			storeObject = null;
		}
		
		public override void OnEnter()
		{
			GameObject go = gameObject.Value;
			
			// Finish is reached only inside this branch, so an empty prefab leaves the action
			// running.
			if (go != null)
			{								

                // create object
                GameObject newObject = GameObject.Instantiate(go) as GameObject;

                //set position and rotation
                newObject.transform.parent = parent.Value == null ? null : parent.Value.transform;
                newObject.transform.localPosition = Vector3.zero;
                newObject.transform.localRotation = Quaternion.identity;
                newObject.transform.localScale = Vector3.one;

                // store the Game Object
                storeObject.Value = newObject;

				// we finish immediately - we only want to create one Object
				Finish();
			}
		}
	}
}
