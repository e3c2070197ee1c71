using UnityEngine;

namespace FenveRen.Core.Tasks
{
    /// <summary>
    /// A unit of work that TaskManager runs; the base completes as soon as it runs.
    /// </summary>
    public class Task : MonoBehaviour
    {
        protected bool completed;

        public virtual void Init()
        {
            completed = false;
        }

        public virtual void Run()
        {
            completed = true;
        }

        public bool IsCompleted()
        {
            return completed;
        }
    }
}
