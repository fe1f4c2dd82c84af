/*
 * Blurs an image and blends it onto a destination. The source is first copied down into a
 * temporary texture, its size divided by the downsample setting. It is then blurred with pass 0
 * the set number of times, each time into a fresh temporary that replaces the last. Finally it is
 * blitted with pass 1 or 2, chosen by the blend mode. In the tests, a 1280x720 source with the
 * default downsample becomes 320x180.
 */
using UnityEngine;

namespace Glow11
{
    public class Blur
    {
        // Pass 0 blurs; pass 1 blends additively and pass 2 in screen mode, after BlendMode.
        private Material material;

        public Blur(Shader shader)
        {
            material = new Material(shader);
        }

        public void BlurAndBlitBuffer(RenderTexture source, RenderTexture destination, GlowSettings settings, bool highPrecision)
        {
            RenderTextureFormat format = highPrecision ? RenderTextureFormat.ARGBHalf : RenderTextureFormat.ARGB32;
            int divisor = (int)settings.downsampleResolution;
            RenderTexture buffer = RenderTexture.GetTemporary(source.width / divisor, source.height / divisor, 0, format);
            Graphics.Blit(source, buffer);

            // With zero iterations, the downsampled copy is blended unblurred.
            for (int i = 0; i < settings.iterations; i++)
            {
                RenderTexture blurred = RenderTexture.GetTemporary(buffer.width, buffer.height, 0, format);
                Graphics.Blit(buffer, blurred, material, 0);
                // Releasing the previous buffer right after its blit means only one temporary is
                // held between passes.
                RenderTexture.ReleaseTemporary(buffer);
                buffer = blurred;
            }

            Graphics.Blit(buffer, destination, material, 1 + (int)settings.blendMode);
            RenderTexture.ReleaseTemporary(buffer);
        }
    }
}
