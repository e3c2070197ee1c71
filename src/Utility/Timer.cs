using UnityEngine;

namespace FenveRen.Core.Utility
{
    /// <summary>
    /// Counts the frame time given to Update; a repeating timer starts over each time it reports
    /// completed.
    /// </summary>
    public class Timer
    {
        private float seconds;
        private bool repeat;
        private float elapsed;

        public Timer(float seconds, bool repeat)
        {
            this.seconds = seconds;
            this.repeat = repeat;
        }

        public void Update()
        {
            elapsed += Time.deltaTime;
        }

        public bool Completed()
        {
            if (elapsed < seconds)
            {
                return false;
            }

            if (repeat)
            {
                elapsed = 0;
            }

            return true;
        }
    }
}
