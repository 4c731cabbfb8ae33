using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests
{
    static CadObject Draw(double x1, double y1, double a, double P, string color = "Red")
    {
        CCreateObject.Objects.Clear();
        IDrawMethod plugin = new DrawMethod_YZYYLJZXXL_Z_SJF.DrawMethod_YZYYLJZXXL_Z_SJF();
        var d = new Dictionary<string, double>
        {
            ["X0"] = 0, ["Y0"] = 0, ["Z0"] = 0, ["X1"] = x1, ["Y1"] = y1, ["Z1"] = 5,
            ["a"] = a, ["P"] = P, ["H"] = 10, ["WW1"] = 100, ["WW2"] = 80,
        };
        plugin.DrawMethod().drawMethod(new Dictionary<string, string> { ["color"] = color }, d, new List<ulong>());
        return CCreateObject.Objects.Values.Single();
    }

    [Fact]
    public void HandsTheHostItsFifteenCommands()
    {
        var commands = new DrawMethod_YZYYLJZXXL_Z_SJF.DrawMethod_YZYYLJZXXL_Z_SJF().DrawMethod().usedcommands;
        // Widths are the outer loop and kinds the inner, giving 40_R, 40_D, 40_Z, 35_R and so on;
        // Assert.Equal compares in order, so the order of the 15 names matters.
        var expected = from w in new[] { 40, 35, 30, 25, 20 }
                       from k in new[] { "R", "D", "Z" }
                       select $"YZYYLJZXXL_{w}_{k}_Z_SJF";
        Assert.Equal(expected, commands);
    }

    [Fact]
    public void LoftsOneColouredSolidWithItsParametersAsXData()
    {
        var solid = Draw(0, 100, 90, 0, "#0080FF");
        Assert.Equal(new[] { 0, 128, 255 }, solid.Color);
        // 12 entries, as many as the 11 numbers and one string passed in.
        Assert.Equal(12, solid.XData.Count);
        Assert.Equal("80", solid.XData["WW2"]);
        Assert.Equal(2, solid.Outlines.Count);
        Assert.Equal("-40,100,15 -40,100,5 40,100,5 40,100,15",
            string.Join(" ", solid.Outlines[1].Select(p => $"{p.X:0.#},{p.Y:0.#},{p.Z:0.#}")));
    }

    [Theory]
    [InlineData(100, 100)]
    [InlineData(-100, 100)]
    [InlineData(100, -100)]
    [InlineData(-100, -100)]
    public void SectionsLieSquareAndRaiseTheRightSideOnDiagonalPaths(double x1, double y1)
    {
        foreach (var section in Draw(x1, y1, 90, 10).Outlines)
        {
            // The vector from corner 1 to corner 2 spans the section's width.
            double wx = section[2].X - section[1].X, wy = section[2].Y - section[1].Y;
            // A zero dot product with the path direction (x1,y1) means the section is square to
            // the path.
            Assert.Equal(0, wx * x1 + wy * y1, 9);
            // A negative cross product puts the width vector clockwise of the path. For the path
            // (0,100) this needs wx > 0, so it points towards +X.
            Assert.True(x1 * wy - y1 * wx < 0);
        }
    }

    [Fact]
    public void CornersWidenBy1OverSinAAndTiltByP()
    {
        var start = Draw(0, 100, 30, 45).Outlines[0];
        // With a = 30° and P = 45°, 100/sin 30° = 200 along the tilted edge, times cos 45° is
        // about 141.42 horizontally, so half is about 70.71.
        var half = 100 / Math.Sin(Math.PI / 6) * Math.Cos(Math.PI / 4) / 2;
        Assert.Equal(2 * half, Math.Sqrt(Math.Pow(start[2].X - start[1].X, 2) + Math.Pow(start[2].Y - start[1].Y, 2)), 9);
        // The bottom corners sit at -70.71 and +70.71 and the top corners 10 above them, so the
        // 141.42 rise over 141.42 across gives the 45° tilt.
        Assert.Equal(new[] { 10 - half, -half, half, 10 + half }.Select(z => Math.Round(z, 9)),
            start.Select(p => Math.Round(p.Z, 9)));
    }
}
