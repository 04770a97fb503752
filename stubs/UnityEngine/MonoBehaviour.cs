// Stand-in for the Unity engine (not Unity itself): MonoBehaviour's Invoke calls, and one frame of the
// host's loop.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Object
    {
        private bool started;
        private readonly List<(string methodName, float delay)> invokes = new List<(string, float)>();

        public void Invoke(string methodName, float time)
        {
            invokes.Add((methodName, time));
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(invoke => invoke.methodName == methodName);
        }

        public void CancelInvoke()
        {
            invokes.Clear();
        }

        /// <summary>
        /// The host's side: one frame of the given length. Start runs once on each new behaviour, then
        /// Update on each, then the Invoke calls that are due.
        /// </summary>
        public static void RunFrame(IEnumerable<MonoBehaviour> behaviours, float deltaTime)
        {
            // Unlike Unity, which calls Start and Update only on enabled behaviours of active
            // GameObjects, this stub runs them on every behaviour in the list, because its
            // behaviours have no enabled or active state.
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Method("Start")?.Invoke(behaviour, null);
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Method("Update")?.Invoke(behaviour, null);
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                List<(string methodName, float delay)> invokes = behaviour.invokes;
                for (int i = 0; i < invokes.Count; i++)
                {
                    invokes[i] = (invokes[i].methodName, invokes[i].delay - deltaTime);
                }
                List<(string methodName, float delay)> due = invokes.FindAll(invoke => invoke.delay <= 0);
                invokes.RemoveAll(invoke => invoke.delay <= 0);
                foreach ((string methodName, float delay) invoke in due)
                {
                    MethodInfo method = behaviour.Method(invoke.methodName);
                    if (method == null)
                    {
                        Debug.LogError("Trying to Invoke method: " + behaviour.GetType().Name + "." + invoke.methodName + " couldn't be called.");
                    }
                    else
                    {
                        method.Invoke(behaviour, null);
                    }
                }
            }
        }

        private MethodInfo Method(string methodName)
        {
            return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
        }
    }
}
