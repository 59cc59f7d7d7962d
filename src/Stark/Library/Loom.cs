using System;
using System.Collections.Generic;
using UnityEngine;

namespace Stark.Library
{
    /// <summary>
    /// Runs actions handed over from other threads on the main thread: they wait in a queue under
    /// a lock and run in order in the next Update.
    /// </summary>
    public class Loom : MonoBehaviour
    {
        private static Loom _instance;
        private readonly object _lock = new object();
        private readonly List<Action> _queue = new List<Action>();

        public static Loom Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("Loom");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<Loom>();
                }
                return _instance;
            }
        }

        public void ExecuteOnMainThread(Action action)
        {
            if (action == null)
            {
                return;
            }
            lock (_lock)
            {
                _queue.Add(action);
            }
        }

        void Update()
        {
            Action[] actions;
            lock (_lock)
            {
                actions = _queue.ToArray();
                _queue.Clear();
            }
            for (int i = 0; i < actions.Length; i++)
            {
                actions[i]();
            }
        }
    }
}
