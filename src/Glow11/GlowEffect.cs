/*
 * Adds a glow to the camera it sits on by creating a second camera in Start and handing it the
 * shaders, settings and blur helper. At Full resolution the added component handles rendering; at
 * Half or Quarter the second camera is disabled and draws into a smaller texture. OnRenderImage
 * copies the scene to the output and, in those reduced modes, renders that camera itself and blurs
 * its texture onto the output.
 */
using System;
using UnityEngine;

namespace Glow11
{
    public enum BlendMode
    {
        Additive = 0,
        Screen = 1,
    }

    public enum DownsampleResolution
    {
        /// <summary>
        /// Values are divisors of screen size, e.g. Quarter gives width/4.
        /// </summary>
        Half = 2,
        Quarter = 4,
    }

    /// <summary>
    /// Each value divides the camera's pixel size in Start, so Full keeps it unchanged.
    /// </summary>
    public enum Resolution
    {
        Full = 1,
        Half = 2,
        Quarter = 4,
    }

    [Serializable]
    public class GlowSettings
    {
        public BlendMode blendMode = BlendMode.Additive;
        public DownsampleResolution downsampleResolution = DownsampleResolution.Quarter;
        public int iterations = 3;
    }

    [RequireComponent(typeof(Camera))]
    public class GlowEffect : MonoBehaviour
    {
        public Shader glowOnly;
        public Shader blurShader;
        public GlowSettings settings = new GlowSettings();
        /// <summary>
        /// Copied once into the glow component in Start, so later changes reach only OnRenderImage
        /// here.
        /// </summary>
        public bool highPrecision;
        public Resolution resolution = Resolution.Full;

        private Blur blur;
        private Camera glowCamera;

        // Creates the glow camera that the resolution picks and hands on what it needs.
        private void Start()
        {
            blur = new Blur(blurShader);
            GameObject glowObject = new GameObject("Glow Camera");
            glowCamera = glowObject.AddComponent<Camera>();
            BaseGlowCamera glow;
            if (resolution == Resolution.Full)
            {
                // Rendered by the engine in depth order, just after this camera.
                glow = glowObject.AddComponent<GlowCameraRerender>();
            }
            else
            {
                // Rendered into its own smaller texture from OnRenderImage below.
                glow = glowObject.AddComponent<GlowCameraRerenderOnly>();
                // For a 1366x768 camera at Quarter, integer division gives 341x192, with a 16-bit
                // depth buffer.
                glowCamera.targetTexture = new RenderTexture(camera.pixelWidth / (int)resolution, camera.pixelHeight / (int)resolution, 16);
                // Disabled so it renders only from the explicit call in OnRenderImage.
                glowCamera.enabled = false;
            }
            glow.parentCamera = camera;
            glow.glowOnly = glowOnly;
            glow.settings = settings;
            glow.blur = blur;
            glow.highPrecision = highPrecision;
        }

        private void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            // Copies the scene first so the blurred glow lands on top of it.
            Graphics.Blit(source, destination);
            if (resolution != Resolution.Full)
            {
                glowCamera.Render();
                blur.BlurAndBlitBuffer(glowCamera.targetTexture, destination, settings, highPrecision);
            }
        }
    }
}
