// Stand-in for UnityEngine's value types and static services (not Unity): only the members the
// scripts call. PlayerPrefs keeps its values in a file; nothing here draws or plays anything.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            float step = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * step, current.y + dy * step, current.z + dz * step);
        }
    }

    /// <summary>Rotations are not kept: nothing here is drawn.</summary>
    public struct Quaternion
    {
        public static Quaternion Euler(float x, float y, float z) => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>Leaves out maxExclusive.</summary>
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);

        public static float value => (float)random.NextDouble();
    }

    public static class Time
    {
        public static float deltaTime => PlayerLoop.FrameTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool isPlaying => true;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    /// <summary>
    /// Kept in the file that PLAYERPREFS_FILE names, else playerprefs.txt in the working directory,
    /// one key=value a line, written on every change.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        // Read from the file on first use.
        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        /// <summary>The host's own call: the saved keys and values.</summary>
        public static IReadOnlyDictionary<string, int> Saved => Values;

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            Save();
        }

        static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }
}
