// 009's own missing code: one row of the solid-floor line table (its cell values).
using System.Collections.Generic;

internal class LineRow
{
    public List<string> Cells { get; set; } = new List<string>();

    public void Copy(LineRow from)
    {
        Cells = from == null ? new List<string>() : new List<string>(from.Cells);
    }
}
