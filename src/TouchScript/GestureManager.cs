using TouchScript.Core;
using UnityEngine;

namespace TouchScript
{
    /// <summary>
    /// Manager which performs lookups on gestures and translates pointer events into gesture events.
    /// </summary>
    public sealed class GestureManager : MonoBehaviour
    {
        /// <summary>
        /// Gets an instance of <see cref="IGestureManager"/>.
        /// </summary>
        public static IGestureManager Instance
        {
            // The component holds no state. It only forwards to the shared GestureManagerInstance
            // singleton.
            get { return GestureManagerInstance.Instance; }
        }
    }
}
