// Plain stand-in for the mod loader (BepInEx) and the engine (UnityEngine), which cannot run here.
using System;

namespace UnityEngine
{
    public class MonoBehaviour { }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected Logging.ManualLogSource Logger { get; } = new Logging.ManualLogSource();
    }
}

namespace BepInEx.Logging
{
    public enum LogLevel { Message }

    public class ManualLogSource
    {
        public void Log(LogLevel level, object data) => Console.WriteLine($"[{level}] {data}");
    }
}
