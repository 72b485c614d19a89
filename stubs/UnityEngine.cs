// A plain stand-in for the Unity engine, which can't be had here: only the types and members that
// src/ calls, and the state that the start (example/Program.cs) reads in the engine's place.
using System;
using System.IO;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class SerializeField : Attribute
    {
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    public class GameObject
    {
        public bool activeSelf = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class TextAsset
    {
        public string text;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // Set by Quit; the start's loop ends on it.
        public static bool quitting;
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static void Quit()
        {
            quitting = true;
        }
    }

    public static class Random
    {
        // The upper bound is excluded, as in Unity's int Range.
        public static int Range(int min, int max)
        {
            return System.Random.Shared.Next(min, max);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image
    {
        public Color color;
    }

    public class Button
    {
        public Image image = new Image();
        public bool interactable = true;
    }

    public class Text
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build index asked for, or -1; the start loads it after the click's handler returns.
        public static int asked = -1;

        public static void LoadScene(int index)
        {
            asked = index;
        }
    }
}
