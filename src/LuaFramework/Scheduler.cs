/*
 * Each frame Update adds the frame time to every schedule, and one whose total reaches its
 * interval is reset and called; removeSchedule matches registerSchedule's handle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Calls registered functions on the main thread every interval seconds, with the seconds since
    /// their last call. A repeat count of 0 repeats until removeSchedule.
    /// </summary>
    public class Scheduler : MonoBehaviour
    {
        private class Schedule
        {
            public uint handle;
            public Action<float> func;
            public float interval;
            public float elapsed;
            public int repeat;
        }

        private uint nextHandle = 0;
        private List<Schedule> schedules = new List<Schedule>();

        public uint registerSchedule(Action<float> func, float interval, int repeat)
        {
            Schedule item = new Schedule();
            item.handle = ++nextHandle;
            item.func = func;
            item.interval = interval;
            item.repeat = repeat;
            schedules.Add(item);
            return item.handle;
        }

        public void removeSchedule(uint handle)
        {
            schedules.RemoveAll(s => s.handle == handle);
        }

        void Update()
        {
            // Walking a copy lets callbacks add or remove schedules; removals this pass are
            // skipped by Contains.
            foreach (Schedule item in schedules.ToArray())
            {
                item.elapsed += Time.deltaTime;
                if (item.elapsed < item.interval || !schedules.Contains(item))
                    continue;
                // Overshoot is dropped: interval 0.1 with 0.06-second frames fires on the second
                // frame with dt 0.12.
                float dt = item.elapsed;
                item.elapsed = 0;
                // Negative counts never reach 0, so they repeat like 0; the last call runs after
                // removal.
                if (item.repeat > 0 && --item.repeat == 0)
                    schedules.Remove(item);
                item.func(dt);
            }
        }
    }
}
