/*
 * xUnit facts pinning down FSharpTools edge behaviour: parseExact ignores trailing null characters
 * but returns null for other formats or null input, the string helpers turn null into empty
 * results, Dict keeps the later of two equal keys, and the version helpers read the test
 * assembly's own file version.
 */
using System;
using System.Diagnostics;
using FSharpTools;
using Xunit;

public class FSharpToolsTests
{
    [Fact]
    public void parseExact()
    {
        var date = FSharpTools.DateTime.parseExact("yyyyMMdd", "20260801\0\0");
        Assert.Equal(new System.DateTime(2026, 8, 1), date.Value);
        Assert.Null(FSharpTools.DateTime.parseExact("yyyyMMdd", "2026-08-01"));
        Assert.Null(FSharpTools.DateTime.parseExact("yyyyMMdd", null));
    }

    [Fact]
    public void trimEndAndSplitChar()
    {
        Assert.Equal("ab", FSharpTools.String.trimEnd('x', "abxxx"));
        Assert.Equal(new[] { "a", "b", "", "c" }, FSharpTools.String.splitChar(',', "a,b,,c"));
        Assert.Equal("", FSharpTools.String.trimEnd('x', null));
        Assert.Empty(FSharpTools.String.splitChar(',', null));
    }

    [Fact]
    public void dictLastPairWins()
    {
        var dict = Dictionary.Dict(StringComparer.OrdinalIgnoreCase, new[] { Tuple.Create("a", 1), Tuple.Create("A", 2) });
        Assert.Single(dict);
        Assert.Equal(2, dict["A"]);
    }

    [Fact]
    public void fileVersion()
    {
        var fvi = FileVersionInfo.GetVersionInfo(typeof(FSharpToolsTests).Assembly.Location);
        // Relies on the test assembly carrying file version 1.2.3.4.
        Assert.Equal("1.2.3.4", FileVersion.toVersionString(fvi, null).Value);
        var parts = new[] { "1", "x" };
        Assert.Equal(1, FileVersion.partAt(parts, 0));
        // Index 2 lies past both parts, so partAt gives 0 instead of throwing.
        Assert.Equal(0, FileVersion.partAt(parts, 2));
        Assert.Throws<FormatException>(() => FileVersion.partAt(parts, 1));
    }
}
