// Stand-in for the Unity engine's cameras and renderer, which can't run here: it draws nothing,
// sends a camera's render messages to its scripts and writes one console line for each blit.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public static Color black
        {
            get { return new Color { a = 1f }; }
        }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
    }

    public enum RenderingPath
    {
        UsePlayerSettings = -1,
        VertexLit = 0,
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        ARGBHalf = 2,
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, writable fields in this stub; in Unity they are read-only properties
        /// that follow the actual screen.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public class Camera : Behaviour
    {
        private static readonly List<Camera> cameras = new List<Camera>();

        public Color backgroundColor;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
        public float depth;
        public RenderTexture targetTexture;
        public Shader replacementShader;
        public string replacementTag;

        public Camera()
        {
            cameras.Add(this);
        }

        public static Camera[] allCameras
        {
            get { return cameras.Where(c => c.enabled).ToArray(); }
        }

        public int pixelWidth
        {
            get { return targetTexture != null ? targetTexture.width : Screen.width; }
        }

        public int pixelHeight
        {
            get { return targetTexture != null ? targetTexture.height : Screen.height; }
        }

        /// <summary>
        /// Only these five fields are copied, whereas Unity's CopyFrom copies all of the camera's
        /// settings.
        /// </summary>
        public void CopyFrom(Camera other)
        {
            backgroundColor = other.backgroundColor;
            clearFlags = other.clearFlags;
            renderingPath = other.renderingPath;
            depth = other.depth;
            targetTexture = other.targetTexture;
        }

        public void SetReplacementShader(Shader shader, string replacementTag)
        {
            replacementShader = shader;
            this.replacementTag = replacementTag;
        }

        public void Render()
        {
            gameObject.SendMessage("OnPreCull");
            gameObject.SendMessage("OnRenderImage", new RenderTexture(pixelWidth, pixelHeight, 24), targetTexture);
        }
    }

    public class RenderTexture : Object
    {
        public int width;
        public int height;
        public RenderTextureFormat format;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format = RenderTextureFormat.ARGB32)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        /// <summary>
        /// Always allocates a new texture, whereas Unity's GetTemporary reuses pooled textures.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0,
            RenderTextureFormat format = RenderTextureFormat.ARGB32)
        {
            return new RenderTexture(width, height, depthBuffer, format);
        }

        /// <summary>
        /// Empty here, whereas Unity returns the texture to its pool.
        /// </summary>
        public static void ReleaseTemporary(RenderTexture temp)
        {
        }

        public override string ToString()
        {
            return width + "x" + height + " " + format;
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Gives a shader for any name, whereas Unity returns null when no shader has that name.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
        }
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest)
        {
            System.Console.WriteLine("Blit " + Name(source) + " -> " + Name(dest));
        }

        public static void Blit(RenderTexture source, RenderTexture dest, Material mat, int pass)
        {
            System.Console.WriteLine("Blit " + Name(source) + " -> " + Name(dest) + " shader " + mat.shader.name + " pass " + pass);
        }

        private static string Name(RenderTexture texture)
        {
            return texture != null ? texture.ToString() : "screen";
        }
    }
}
