// Stand-in for the host program's contract: the host loads each draw-method plug-in through it.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] usedcommands,
            Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> drawMethod) DrawMethod();
    }
}
