/*
 * Before each cull, the camera copies its parent camera but redraws only objects matched by the
 * replacement shader onto black, then blurs that image and blits it to the destination in
 * OnRenderImage.
 */
using UnityEngine;

namespace Glow11
{
    [AddComponentMenu("")]
    public class GlowCameraRerender : BaseGlowCamera
    {
        // Setup the camera and render the glow.
        private void OnPreCull()
        {
            // CopyFrom resets every setting below, so the overrides must follow it.
            camera.CopyFrom(parentCamera);
            camera.backgroundColor = Color.black;
            camera.clearFlags = CameraClearFlags.SolidColor;
            camera.SetReplacementShader(glowOnly, "RenderType");
            camera.renderingPath = RenderingPath.VertexLit;
            // A slightly higher depth makes this camera render just after its parent.
            camera.depth = parentCamera.depth + 0.1f;
        }

        private void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            // blend glow back
            blur.BlurAndBlitBuffer(source, destination, settings, highPrecision);
        }
    }
}
