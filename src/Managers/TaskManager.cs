/*
 * Starts a list of tasks and reports when all of them have completed. Start caches the count,
 * calls Init on every task and then Run. Update recounts completed tasks each frame and invokes
 * onCompleted once, when that count matches the total. Progress turns the same count into a
 * percentage, and LoadScene passes a scene to the FlowManager.
 */
using System;
using System.Collections.Generic;
using FenveRen.Core.Flow;
using FenveRen.Core.Tasks;
using UnityEngine;
using UnityEngine.Events;

namespace FenveRen.Core.Managers
{
    public class TaskManager : MonoBehaviour
    {
        public UnityEvent onCompleted;
        public List<Task> tasks;
        
        protected int count;
        protected int numberCompleted;
        protected bool loaded;
        
        // Start is called before the first frame update
        public void Start()
        {
            // Cached once, so tasks added to the list later are not part of the total.
            count = tasks.Count;

            Init();
            // Every task is initialised before any task is run.
            Run();
        }

        // Update is called once per frame
        public void Update()
        {
            // Recounted from scratch each frame, so a task that goes back to incomplete lowers the
            // count.
            numberCompleted = 0;

            foreach (var task in tasks)
            {
                if (task.IsCompleted())
                {
                    numberCompleted++;
                }
            }

            // loaded makes onCompleted fire only once; with an empty list it fires on the first
            // Update.
            if (!loaded && Completed())
            {
                loaded = true;
                onCompleted.Invoke();
            }
        }

        public void Init()
        {
            foreach (var task in tasks)
            {
                task.Init();
            }
        }

        public void Run()
        {
            foreach (var task in tasks)
            {
                task.Run();
            }
        }

        public bool Completed()
        {
            return numberCompleted == count;
        }

        public float Progress()
        {
            // Rounds up to a whole percent, e.g. 1 of 3 done gives 33.3, reported as 34. An empty
            // task list is complete.
            if (count == 0)
            {
                return 100f;
            }
            return Convert.ToSingle(Math.Ceiling((double)numberCompleted / count * 100));
        }

        public void LoadScene(string scene)
        {
            GameManager.GetInstance<FlowManager>().Load(scene, true);
        }
    }
}
