// Stand-in for the Unity engine's MonoBehaviour, coroutines, Debug, Input, Animator and the
// HideInInspector attribute, as far as the scripts in src/ call them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        /// <summary>Runs the coroutine through to its end at once, nested coroutines included; a yielded wait is passed over.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Stack<IEnumerator> running = new Stack<IEnumerator>();
            running.Push(routine);
            while (running.Count > 0)
            {
                IEnumerator top = running.Peek();
                if (!top.MoveNext()) running.Pop();
                else if (top.Current is IEnumerator nested) running.Push(nested);
            }
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        None = 0,
        Tab = 9,
        Space = 32,
        C = 99
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>Stand-in only: the host starts each frame with the keys pressed in it (none for a frame without a press).</summary>
        public static void StartFrame(params KeyCode[] keys)
        {
            pressed.Clear();
            pressed.UnionWith(keys);
        }

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static bool anyKeyDown => pressed.Count > 0;
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspectorAttribute : System.Attribute
    {
    }

    public class Animator : Component
    {
        Dictionary<int, int> integers = new Dictionary<int, int>();

        /// <summary>A stable hash of the parameter name (FNV-1a).</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in name) hash = (hash ^ c) * 16777619;
                return (int)hash;
            }
        }

        public void SetInteger(int id, int value)
        {
            integers[id] = value;
        }

        public int GetInteger(int id)
        {
            integers.TryGetValue(id, out int value);
            return value;
        }

        internal override Component Clone()
        {
            Animator copy = (Animator)base.Clone();
            copy.integers = new Dictionary<int, int>(integers);
            return copy;
        }
    }
}
