using TouchScript.Core;
using UnityEngine;

namespace TouchScript
{
    /// <summary>
    /// Keeps a store of layers which were registered with it via <see cref="ILayerManager" />.
    /// </summary>
    [HelpURL("http://touchscript.github.io/docs/html/T_TouchScript_LayerManager.htm")]
    public sealed class LayerManager : MonoBehaviour
    {
        #region Public properties

        /// <summary>
        /// Gets an instance of <see cref="ILayerManager" />.
        /// </summary>
        public static ILayerManager Instance
        {
            // The component only forwards to the shared LayerManagerInstance. The registered
            // layers are stored there, not in this MonoBehaviour.
            get { return LayerManagerInstance.Instance; }
        }

        #endregion
    }
}
