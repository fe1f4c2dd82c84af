using UnityEngine;

namespace Glow11
{
    [AddComponentMenu("")]
    public class GlowCameraRerenderOnly : BaseGlowCamera
    {
        // Do not copy the RenderTexture on the parent camera frustrum.
        private void OnPreCull()
        {
            // CopyFrom would also take the parent's target texture, so this camera's own target is
            // saved first.
            RenderTexture bkp = camera.targetTexture;
            camera.CopyFrom(parentCamera);
            camera.backgroundColor = Color.black;
            camera.clearFlags = CameraClearFlags.SolidColor;
            camera.SetReplacementShader(glowOnly, "RenderType");
            camera.renderingPath = RenderingPath.VertexLit;
            // Restores the saved target so the glow pass renders into this camera's texture rather
            // than the parent's.
            camera.targetTexture = bkp; // Disable camera copying target texture
        }
    }
}
