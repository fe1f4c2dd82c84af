using UnityEngine;

namespace Glow11
{
    // Base of the cameras that GlowEffect creates; it hands on these fields in its Start.
    public abstract class BaseGlowCamera : MonoBehaviour
    {
        public Camera parentCamera;
        public Shader glowOnly;
        public GlowSettings settings;
        public Blur blur;
        public bool highPrecision;
    }
}
