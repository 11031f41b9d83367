using System.Collections.Generic;

namespace P3Tools.P3;

/// <summary>
/// The physical patterns, keyed by P3Seq.GetPatternId; Values come in id order.
/// </summary>
public class P3PatternSet : SortedDictionary<int, P3Pattern>
{
}
