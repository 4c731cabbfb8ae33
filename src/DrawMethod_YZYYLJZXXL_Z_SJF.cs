using System;
using System.Collections.Generic;
using Mrx.Plugin;
using MainFormWithIterface;

namespace DrawMethod_YZYYLJZXXL_Z_SJF
{
    public class DrawMethod_YZYYLJZXXL_Z_SJF : IDrawMethod
    {
        public (string[] usedcommands,
            Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> drawMethod) DrawMethod()
        {
            return (new string[]
            {
            "YZYYLJZXXL_40_R_Z_SJF","YZYYLJZXXL_40_D_Z_SJF","YZYYLJZXXL_40_Z_Z_SJF",
            "YZYYLJZXXL_35_R_Z_SJF","YZYYLJZXXL_35_D_Z_SJF","YZYYLJZXXL_35_Z_Z_SJF",
            "YZYYLJZXXL_30_R_Z_SJF","YZYYLJZXXL_30_D_Z_SJF","YZYYLJZXXL_30_Z_Z_SJF",
            "YZYYLJZXXL_25_R_Z_SJF","YZYYLJZXXL_25_D_Z_SJF","YZYYLJZXXL_25_Z_Z_SJF",
            "YZYYLJZXXL_20_R_Z_SJF","YZYYLJZXXL_20_D_Z_SJF","YZYYLJZXXL_20_Z_Z_SJF",
            },
            (s, d, tempIds) =>
            {
                var x0 = d["X0"]; var y0 = d["Y0"]; var z0 = d["Z0"];
                var x1 = d["X1"]; var y1 = d["Y1"]; var z1 = d["Z1"];

                var ang =d["a"] * Math.PI / 180;
                var P = d["P"] * Math.PI / 180;

                // Atan of dx/dy gives a heading only within ±90°, so the two shifts below add
                // up to π where dy is negative. When y1 equals y0 the division yields
                // ±infinity (Atan gives ±π/2), or NaN if x also matches.
                var ang0 = Math.Atan((x1 - x0) / (y1 - y0));
                if (x1 - x0 > 0)
                {
                    ang0 -= Math.PI;
                }

                var ang2 = ang0 + ang - Math.PI / 2;

                if ((x1 - x0 > 0) != (y1 - y0 < 0))
                {
                    ang2 -= Math.PI;
                }

                var H = d["H"];
                var p1 = P;
                var p2 = P;
                var width0 = d["WW1"];
                var width1 = d["WW2"];
                
                // Half-width of the section, widened by 1/sin(a) because it is cut at angle a to
                // the path and scaled by cos(P). For example, WW1 = 100, a = 90°, P = 0 gives
                // halfWidth0 = 50. An angle a of 0 makes this infinite.
                var halfWidth0 = width0 / Math.Sin(ang) * Math.Cos(P) / 2;
                var halfWidth1 = width1 / Math.Sin(ang) * Math.Cos(P) / 2;

                // The four corners lie in the local XZ plane and are tilted by P, so opposite
                // edges rise and fall by halfWidth0·tan(P). The bottom edge runs from
                // -halfWidth0·tan(P) to +halfWidth0·tan(P).
                var v0 = new Point[]
                {
                    new Point(-halfWidth0,0,H-halfWidth0*Math.Tan(p1)),
                    new Point(-halfWidth0,0,-halfWidth0*Math.Tan(p1)),
                    new Point(halfWidth0,0,halfWidth0*Math.Tan(p1)),
                    new Point(halfWidth0,0,H+halfWidth0*Math.Tan(p1))
                };
                // Both sections must get the same rotation before being moved, or the loft will
                // twist between them.
                var id0 = CCreateObject.CreatePline(ref v0[0], v0.Length, true);
                CCreateObject.ObjectTransform_Z(id0, ang2);
                CCreateObject.ObjectMove(id0, new Point(), new Point(x0, y0, z0));
                var v1 = new Point[]
                {
                    new Point(-halfWidth1,0,H-halfWidth1*Math.Tan(p2)),
                    new Point(-halfWidth1,0,-halfWidth1*Math.Tan(p2)),
                    new Point(halfWidth1,0,halfWidth1*Math.Tan(p2)),
                    new Point(halfWidth1,0,H+halfWidth1*Math.Tan(p2))
                };
                var id1 = CCreateObject.CreatePline(ref v1[0], v1.Length, true);
                CCreateObject.ObjectTransform_Z(id1, ang2);
                CCreateObject.ObjectMove(id1, new Point(), new Point(x1, y1, z1));
                var ids=new ulong[]{id0,id1};
                ulong id = CCreateObject.LoftSolid(ref ids[0], ids.Length);
                // The two outlines are only loft inputs, so they are deleted once the solid
                // exists.
                foreach (var v in ids)
                {
                    CCreateObject.ObjectDelete(v);
                }
                foreach (var kv in s)
                {
                    Tools.AddXData(id, kv.Key, kv.Value);
                }
                foreach (var kv in d)
                {
                    Tools.AddXData(id, kv.Key, kv.Value.ToString());
                }

                // The "color" key must be present in s, or the indexer throws after the solid has
                // already been created.
                var c = (System.Drawing.Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(id, c.R, c.G, c.B);
            });
        }
    }
}
