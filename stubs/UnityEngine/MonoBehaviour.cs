// Stand-in for the Unity engine's part in running scripts (Behaviour, MonoBehaviour, Time and the
// frame loop): EngineLoop.RunFrame plays one frame, as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value)
                    return;
                MonoBehaviour behaviour = this as MonoBehaviour;
                if (behaviour != null && gameObject != null && gameObject.activeInHierarchy)
                {
                    // This runs before the new value is stored, so inside OnEnable enabled still
                    // reads false, unlike Unity, where it already reads true.
                    behaviour.Call(value ? "OnEnable" : "OnDisable");
                }
                m_enabled = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private class Repeating
        {
            public string m_method;
            public float m_next;
            public float m_rate;
        }

        private bool m_awoken;
        internal bool m_started;
        private readonly List<Repeating> m_repeating = new List<Repeating>();
        private readonly List<IEnumerator> m_coroutines = new List<IEnumerator>();

        /// <summary>
        /// Calls a private lifecycle method by its name, as the engine finds it.
        /// </summary>
        internal void Call(string method)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info != null)
                {
                    object result = info.Invoke(this, null);
                    if (result is IEnumerator)
                        StartCoroutine((IEnumerator)result);
                    return;
                }
            }
        }

        internal void Awake()
        {
            if (m_awoken)
                return;
            m_awoken = true;
            Call("Awake");
        }

        internal void Enable()
        {
            if (enabled)
                Call("OnEnable");
        }

        internal void Disable()
        {
            m_coroutines.Clear();
            if (enabled)
                Call("OnDisable");
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Repeating repeating = new Repeating();
            repeating.m_method = methodName;
            repeating.m_next = Time.time + time;
            repeating.m_rate = repeatRate;
            m_repeating.Add(repeating);
        }

        /// <summary>
        /// Runs the routine up to its first yield; the rest goes on one step a frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                m_coroutines.Add(routine);
        }

        internal void RunInvokes()
        {
            foreach (Repeating repeating in m_repeating.ToArray())
            {
                while (repeating.m_next <= Time.time)
                {
                    Call(repeating.m_method);
                    repeating.m_next += repeating.m_rate;
                }
            }
        }

        internal void StepCoroutines()
        {
            foreach (IEnumerator routine in m_coroutines.ToArray())
            {
                // The yielded value is ignored, so every yield, WaitForEndOfFrame or a nested
                // routine included, just resumes at the next frame's step, unlike Unity.
                if (!routine.MoveNext())
                    m_coroutines.Remove(routine);
            }
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class EngineLoop
    {
        /// <summary>
        /// Advances Time.time by deltaTime, then runs Start once and Update on each enabled
        /// behaviour of the active objects, the repeated invokes that are due and one step of
        /// every coroutine.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.m_started)
                {
                    behaviour.m_started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                behaviour.Call("Update");
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                behaviour.RunInvokes();
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                // Only enabled behaviours reach this step, so disabling a script pauses its
                // coroutines, whereas Unity keeps running them while the script is disabled.
                behaviour.StepCoroutines();
            }
        }

        private static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.s_scene.ToArray())
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (MonoBehaviour behaviour in go.Behaviours)
                {
                    if (behaviour.enabled)
                        running.Add(behaviour);
                }
            }
            return running;
        }
    }
}
