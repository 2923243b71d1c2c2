// Stand-in for the CameraShake package: nothing is drawn, so the shake only takes its time; the
// callback runs when it ends, in scaled time as the package's coroutine would.
using System;
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public static class CameraShake
    {
        /// <summary>Length of one shake in seconds.</summary>
        public const float Duration = 0.5f;

        public static void Shake() { Shake(null); }
        public static void Shake(Action callback)
        {
            if (callback != null) Engine.After(Duration, callback);
        }
    }
}
