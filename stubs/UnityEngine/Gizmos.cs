// Stand-in for the engine's scene-view drawing, a renderer that is not rebuilt: each shape is
// written as one line on the console, with its colour and points.
using System;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b;

        public Color(float _r, float _g, float _b)
        {
            r = _r; g = _g; b = _b;
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 1, 0); } }
        public static Color magenta { get { return new Color(1, 0, 1); } }

        public override string ToString()
        {
            return FormattableString.Invariant($"({r}, {g}, {b})");
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Console.WriteLine($"DrawLine {color} {from} {to}");
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
            Console.WriteLine($"DrawWireCube {color} {center} {size}");
        }
    }
}
