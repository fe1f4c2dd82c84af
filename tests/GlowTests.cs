/*
 * Builds the example's scene with chosen glow settings and traces the blits of each render. At
 * full resolution, the glow camera is a listed camera placed one tenth deeper than its parent and
 * rendered after it, while the parent only copies its frame through. At a reduced resolution, the
 * glow camera is left out of the camera list, and the parent's render draws it into its own
 * texture and blends it in.
 */
using System.Reflection;
using Glow11;
using UnityEngine;
using Xunit;

public class GlowTests
{
    // The scene as the example builds it, started as the engine starts it.
    private static GlowEffect Start(Resolution resolution, GlowSettings settings, bool highPrecision)
    {
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.AddComponent<Camera>().depth = 2;
        GlowEffect glow = mainCamera.AddComponent<GlowEffect>();
        glow.glowOnly = Shader.Find("GlowOnly");
        glow.blurShader = Shader.Find("Blur");
        glow.resolution = resolution;
        glow.settings = settings;
        glow.highPrecision = highPrecision;
        mainCamera.SendMessage("Start");
        return glow;
    }

    private static Camera GlowCamera(GlowEffect glow)
    {
        // Reads the private glowCamera field by reflection, since the tests need the camera that
        // GlowEffect made in Start.
        return (Camera)typeof(GlowEffect).GetField("glowCamera", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(glow);
    }

    private static void AssertGlowOnly(GlowEffect glow, Camera glowCamera)
    {
        Assert.Equal(Color.black, glowCamera.backgroundColor);
        Assert.Equal(CameraClearFlags.SolidColor, glowCamera.clearFlags);
        Assert.Same(glow.glowOnly, glowCamera.replacementShader);
        Assert.Equal("RenderType", glowCamera.replacementTag);
        Assert.Equal(RenderingPath.VertexLit, glowCamera.renderingPath);
    }

    [Fact]
    public void FullResolutionRerendersAfterTheParentAndBlendsBack()
    {
        GlowEffect glow = Start(Resolution.Full, new GlowSettings { blendMode = BlendMode.Screen, iterations = 2 }, true);
        // The parent's own pass is a plain copy of its frame to the screen.
        Assert.Equal(new[] { "Blit 1280x720 ARGB32 -> screen" }, Output.Capture(glow.camera.Render));

        Camera glowCamera = GlowCamera(glow);
        Assert.Contains(glowCamera, Camera.allCameras);
        string[] blits = Output.Capture(glowCamera.Render);
        AssertGlowOnly(glow, glowCamera);
        // Parent depth 2 plus 0.1, so sorting by depth renders this camera after the parent.
        Assert.Equal(2.1f, glowCamera.depth);
        // High precision gives ARGBHalf textures; 1280x720 is divided by 4 into 320x180 and
        // blurred twice, and the Screen blend mode gives pass 2.
        Assert.Equal(new[]
        {
            "Blit 1280x720 ARGB32 -> 320x180 ARGBHalf",
            "Blit 320x180 ARGBHalf -> 320x180 ARGBHalf shader Blur pass 0",
            "Blit 320x180 ARGBHalf -> 320x180 ARGBHalf shader Blur pass 0",
            "Blit 320x180 ARGBHalf -> screen shader Blur pass 2",
        }, blits);
    }

    [Fact]
    public void ReducedResolutionRendersIntoItsOwnTextureAndBlendsIntoTheParent()
    {
        GlowEffect glow = Start(Resolution.Half, new GlowSettings { downsampleResolution = DownsampleResolution.Half, iterations = 1 }, false);
        Camera glowCamera = GlowCamera(glow);
        Assert.DoesNotContain(glowCamera, Camera.allCameras);

        string[] blits = Output.Capture(glow.camera.Render);
        AssertGlowOnly(glow, glowCamera);
        // Half resolution gives the glow camera a target 640 wide, half of the 1280 screen width.
        Assert.Equal(640, glowCamera.targetTexture.width);
        // A Half downsample turns 640x360 into 320x180, and the blend mode left at its default
        // gives pass 1.
        Assert.Equal(new[]
        {
            "Blit 1280x720 ARGB32 -> screen",
            "Blit 640x360 ARGB32 -> 320x180 ARGB32",
            "Blit 320x180 ARGB32 -> 320x180 ARGB32 shader Blur pass 0",
            "Blit 320x180 ARGB32 -> screen shader Blur pass 1",
        }, blits);
    }
}
