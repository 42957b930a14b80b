/*
 * A PlayMaker state action that takes one instance of a prefab from the PathologicalGames pool
 * named by poolName, parents it, resets its local transform, writes an integer into a named
 * Animator parameter on it and stores it. All of the work happens in OnEnter, which finishes the
 * action on the same frame whether or not a prefab was set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("WeldeTix")]
    [Tooltip("Создание гильз от оружия")]
	public class CreateGilz : FsmStateAction
	{
		[RequiredField]
		[Tooltip("GameObject to create. Usually a Prefab.")]
		public FsmGameObject gameObject;
		[UIHint(UIHint.FsmString)]
        [Tooltip("Pool name")]
		public FsmString poolName;
		[Tooltip("Optional Spawn Point.")]
		public FsmGameObject spawnPoint;
		[Tooltip("The new parent for the Game Object.")]
		public FsmGameObject parent;
        [Tooltip("The animator parameter")]
        public FsmString parameter;
        [Tooltip("The Int value to assign to the animator parameter")]
        public FsmInt Value;
        [UIHint(UIHint.Variable)]
		[Tooltip("Optionally store the created object.")]
		public FsmGameObject storeObject;

        Animator _animator;
        int _paramID;
		
		public override void Reset()
		{
			gameObject = null;
			poolName = null;
			spawnPoint = null;
			storeObject = null;
			parent = null;
            parameter = null;
            Value = null;
		}
		
		public override void OnEnter()
		{
			GameObject go = gameObject.Value;
			
			if (go != null)
			{								
				Vector3 pos = Vector3.zero;
                Vector3 rot = Vector3.zero;
				if (spawnPoint.Value != null)
				{
					pos = spawnPoint.Value.transform.position;
					rot = spawnPoint.Value.transform.eulerAngles;
				}

                // The spawn point only supplies the pose passed to Spawn. The local resets below
                // then place the object at the parent's origin, or at the world origin when there
                // is no parent.
                Transform t = PathologicalGames.PoolManager.Pools[poolName.Value].Spawn(gameObject.Value.transform, pos, Quaternion.Euler(rot));
                t.transform.parent = parent.Value == null ? null : parent.Value.transform;
				t.transform.localPosition = Vector3.zero;
				t.transform.localRotation = Quaternion.identity;
				t.transform.localScale = Vector3.one;

                _animator = t.GetComponent<Animator>();
                // The name is hashed on each entry, so a change to the FSM string between entries
                // takes effect.
                _paramID = Animator.StringToHash(parameter.Value);
                _animator.SetInteger(_paramID, Value.Value);

                storeObject.Value = t.gameObject;
            }
			// we finish immediately - we only want to create one Object
			Finish();
		}
	}
}
