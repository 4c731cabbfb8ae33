// Stand-in for the CAD system's plug-in API: it keeps the drawn objects in memory, so that the
// example and the tests can read their outlines, XData and colour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x; Y = y; Z = z;
        }
    }

    public class CadObject
    {
        public List<Point[]> Outlines = new List<Point[]>();
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public int[] Color = new int[0];
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
            {
                for (var i = 0; i < count; i++)
                    items[i] = p[i];
            }
            return items;
        }

        static ulong Add(CadObject o)
        {
            Objects[++lastId] = o;
            return lastId;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            var o = new CadObject();
            o.Outlines.Add(Read(ref first, count));
            return Add(o);
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            var o = new CadObject();
            o.Outlines.AddRange(Read(ref first, count).SelectMany(id => Objects[id].Outlines));
            return Add(o);
        }

        static void Transform(ulong id, Func<Point, Point> f)
        {
            var outlines = Objects[id].Outlines;
            for (var i = 0; i < outlines.Count; i++)
                outlines[i] = outlines[i].Select(f).ToArray();
        }

        // A positive angle turns clockwise seen from +Z, as headings run from +Y towards +X.
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            var c = Math.Cos(angle);
            var s = Math.Sin(angle);
            Transform(id, p => new Point(p.X * c + p.Y * s, p.Y * c - p.X * s, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Transform(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        }

        public static void ObjectDelete(ulong id)
        {
            Objects.Remove(id);
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, int r, int g, int b)
        {
            CCreateObject.Objects[id].Color = new[] { r, g, b };
        }
    }
}
