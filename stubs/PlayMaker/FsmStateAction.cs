// Stand-in for PlayMaker (HutongGames.PlayMaker), not the real library: the action base class, the
// FSM variable types and the editor attributes that the actions in src/ declare. There is no editor
// and no state machine; the host enters an action by calling OnEnter and reads Finished and the
// event sent through Fsm.
using System.Reflection;

namespace HutongGames.PlayMaker
{
    public abstract class FsmStateAction
    {
        /// <summary>
        /// As PlayMaker does when it loads an action, every FSM variable field starts as an empty
        /// variable ("None") rather than null.
        /// </summary>
        protected FsmStateAction()
        {
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (typeof(NamedVariable).IsAssignableFrom(field.FieldType) && field.GetValue(this) == null)
                    field.SetValue(this, System.Activator.CreateInstance(field.FieldType));
        }

        public Fsm Fsm { get; } = new Fsm();

        /// <summary>True once the action called Finish.</summary>
        public bool Finished { get; private set; }

        public virtual void Reset() { }

        public virtual void OnEnter() { }

        public void Finish()
        {
            Finished = true;
        }
    }

    public class Fsm
    {
        /// <summary>The last event that the action sent.</summary>
        public FsmEvent LastEvent { get; private set; }

        public void Event(FsmEvent fsmEvent)
        {
            LastEvent = fsmEvent;
        }
    }

    public class FsmEvent
    {
        public FsmEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public abstract class NamedVariable
    {
    }

    public class FsmString : NamedVariable
    {
        public string Value { get; set; }
    }

    public class FsmInt : NamedVariable
    {
        public int Value { get; set; }
    }

    public class FsmBool : NamedVariable
    {
        public bool Value { get; set; }
    }

    public class FsmEnum : NamedVariable
    {
        public System.Enum Value { get; set; }
    }

    public class FsmObject : NamedVariable
    {
        public UnityEngine.Object Value { get; set; }
    }

    public class FsmGameObject : NamedVariable
    {
        public UnityEngine.GameObject Value { get; set; }
    }

    public class FsmArray : NamedVariable
    {
        public object[] Values { get; set; } = new object[0];
    }

    public class FsmOwnerDefault
    {
    }
}
