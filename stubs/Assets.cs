// Stand-in for the Unity engine: assets, a fixed screen, system settings and saved preferences in memory.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public enum RenderTextureFormat
    {
        ARGB32
    }

    public enum RenderTextureReadWrite
    {
        Default
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// Depth, format and readWrite are ignored.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class Resources
    {
        /// <summary>A TextAsset is read from Resources/path.txt; anything else is a blank placeholder.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            // Never null here, unlike Unity, where a missing path gives null; a missing text file
            // throws instead.
            T asset = new T();
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            TextAsset textAsset = asset as TextAsset;
            if (textAsset != null)
            {
                textAsset.text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt"));
            }
            return asset;
        }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum SystemLanguage
    {
        Chinese,
        English
    }

    public static class Application
    {
        /// <summary>From the LANG environment variable: zh... is Chinese, anything else English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG");
                return lang != null && lang.StartsWith("zh") ? SystemLanguage.Chinese : SystemLanguage.English;
            }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory for the process, unlike Unity, which saves PlayerPrefs across runs.
        /// </summary>
        private static Dictionary<string, int> _ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return _ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _ints[key] = value;
        }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
    }

    public class AudioSource : Behaviour
    {
        private bool _isPlaying;

        public bool isPlaying
        {
            get { return this._isPlaying; }
        }

        public void Play()
        {
            this._isPlaying = true;
        }

        public void Stop()
        {
            this._isPlaying = false;
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }
}
