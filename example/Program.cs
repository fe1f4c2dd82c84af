// Plays the engine's part, which can't run here: one scene, one frame, then each script once.
using System;
using System.Collections.Generic;
using System.Linq;
using Glow11;
using JPush;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // The scene: a main camera with the glow effect, its shaders set as the inspector would.
        GameObject mainCamera = new GameObject("Main Camera");
        // Depth sets the render order below: allCameras is sorted by it, so a camera of greater
        // depth renders later.
        mainCamera.AddComponent<Camera>().depth = -1;
        GlowEffect glow = mainCamera.AddComponent<GlowEffect>();
        glow.glowOnly = Shader.Find("Glow11/GlowOnly");
        glow.blurShader = Shader.Find("Glow11/Blur");
        // The shaders are set before Start runs, because the glow camera is set up from them in
        // Start.
        mainCamera.SendMessage("Start");

        Console.WriteLine("-- frame");
        // Only enabled cameras are listed; the glow tests show that whether the glow camera is
        // among them depends on the glow resolution.
        foreach (Camera camera in Camera.allCameras.OrderBy(c => c.depth))
        {
            Console.WriteLine("render " + camera.gameObject.name);
            camera.Render();
        }

        Console.WriteLine("-- Debuger");
        // Open gives true for a module not yet open and false for one already open.
        Console.WriteLine("Open(Resource): " + Debuger.Open(DebugType.Resource));
        Debuger.Log(LogType.Warning, DebugType.Resource, "texture missing");

        Console.WriteLine("-- JPushBinding");
        JPushBinding.InitJPush("Main Camera", "OnPush");
        JPushBinding.SetTags("Main Camera", "OnTags", "vip,level10");
        JPushBinding.AddLocalNotificationOnce(1, "Title", "Content");

        Console.WriteLine("-- GameVersion");
        // Compare ignores the fourth part, so 3.5.4 against 3.6.0 decides here, giving a negative
        // result.
        Console.WriteLine("Compare(3.5.4.1, 3.6.0.0): " + GameVersion.Compare("3.5.4.1", "3.6.0.0"));
        string json = JsonConvert.SerializeObject(new GameVersion("3.5.4.1"));
        Console.WriteLine(json + " -> " + JsonConvert.DeserializeObject<GameVersion>(json).ToVersionString());

        Console.WriteLine("-- JHelper");
        JArray array = JHelper.SerializeDictionary(new Dictionary<string, int> { { "gold", 100 }, { "gems", 5 } });
        Dictionary<string, int> back = JHelper.DeserializeDictionary<string, int>(array);
        Console.WriteLine(array.ToString(Formatting.None) + " -> " + string.Join(", ", back));
    }
}
