/*
 * Runs FSharpTools on sample inputs and prints each result, showing that parseExact accepts
 * trailing null characters, gives None for text that does not fit the format, and that splitChar
 * keeps empty fields.
 */
using System;
using FSharpTools;

// Calls each public function of FSharpTools and prints what comes back.
var date = FSharpTools.DateTime.parseExact("yyyyMMdd", "20260801\0\0");
Console.WriteLine($"parseExact \"20260801\\0\\0\": {date.Value:yyyy-MM-dd}");
var none = FSharpTools.DateTime.parseExact("yyyyMMdd", "1 Aug 2026");
Console.WriteLine($"parseExact \"1 Aug 2026\": {(none == null ? "None" : "Some")}");
Console.WriteLine($"trimEnd '/' \"path//\": \"{FSharpTools.String.trimEnd('/', "path//")}\"");
Console.WriteLine($"splitChar ',' \"a,b,,c\": [{string.Join("; ", FSharpTools.String.splitChar(',', "a,b,,c"))}]");
// Both keys match under OrdinalIgnoreCase, so only one entry remains.
var dict = Dictionary.Dict(StringComparer.OrdinalIgnoreCase, new[] { Tuple.Create("Key", 1), Tuple.Create("KEY", 2) });
Console.WriteLine($"Dict \"Key\"=1, \"KEY\"=2: count {dict.Count}, [\"key\"] = {dict["key"]}");
