// Does the host's part and prints what the CAD stand-in then holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

class Program
{
    static int Main(string[] args)
    {
        // Constructing the plug-in directly; DrawMethod hands back both its command names and the
        // one delegate that draws for any of them.
        IDrawMethod plugin = new DrawMethod_YZYYLJZXXL_Z_SJF.DrawMethod_YZYYLJZXXL_Z_SJF();
        var (commands, drawMethod) = plugin.DrawMethod();
        // The first argument must be one of the plug-in's command names; anything else prints the
        // list and exits with 1.
        if (args.Length == 0 || !commands.Contains(args[0]))
        {
            Console.WriteLine("Unknown command. Commands: " + string.Join(" ", commands));
            return 1;
        }
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        // Each remaining argument is split at its first '=' only, so "color=a=b" gives the value
        // "a=b".
        foreach (var kv in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
        {
            // Values that parse as invariant-culture numbers go to d (for example "P=10" gives
            // 10.0, "1e3" gives 1000) and the rest go to s; a repeated name keeps its last value.
            if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var n))
                d[kv[0]] = n;
            else
                s[kv[0]] = kv[1];
        }
        drawMethod(s, d, new List<ulong>());
        foreach (var o in CCreateObject.Objects)
        {
            Console.WriteLine($"object {o.Key}");
            foreach (var outline in o.Value.Outlines)
                Console.WriteLine("  outline " + string.Join(" ", outline.Select(p => $"({p.X:0.##}, {p.Y:0.##}, {p.Z:0.##})")));
            foreach (var x in o.Value.XData)
                Console.WriteLine($"  xdata {x.Key} = {x.Value}");
            // An object whose colour was never set prints an empty list.
            Console.WriteLine("  colour " + string.Join(",", o.Value.Color));
        }
        return 0;
    }
}
