/*
 * Small helpers in F# module style cover exact date parsing, formatting and reading version
 * numbers, null-tolerant string trimming and splitting, and building a dictionary from key-value
 * tuples. Absent results come back as F# options, where null stands for None. Null strings are
 * treated as empty, so callers need no null checks. Date parsing uses trimEnd to strip trailing
 * NUL characters before the text reaches TryParseExact.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using cc = System.Collections.Generic;
using static FSharpTools.String;

namespace FSharpTools
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class DateTime
    {
        [SpecialName, CompilationArgumentCounts(new int[] { 1, 1 })]
        public static FSharpOption<System.DateTime> parseExact(string format, string dateString)
        {
            // Trailing '\0' characters would make an exact match fail, so they are trimmed first;
            // a null input becomes "" and simply fails to parse. Invariant culture keeps
            // separators and month names independent of machine settings.
            if (System.DateTime.TryParseExact(trimEnd('\0', dateString), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var item))
            {
                return FSharpOption<System.DateTime>.Some(item);
            }
            else
            {
                // null is the F# None value, so a bad date gives no exception.
                return null;
            }
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FileVersion
    {
        internal static FSharpOption<string> toVersionString(FileVersionInfo fvi, Unit unitVar)
        {
            var numbers = new[] { fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart, fvi.FilePrivatePart };
            var parts = Array.ConvertAll(numbers, number => number.ToString(CultureInfo.InvariantCulture));
            return FSharpOption<string>.Some(string.Join(".", parts));
        }

        internal static int partAt(string[] parts, int index)
        {
            // Missing trailing parts read as 0, so index 3 of ["3","1"] yields 0 rather than
            // throwing.
            if (index < parts.Length)
            {
                return ParseInt32(parts[index]);
            }
            else
            {
                return 0;
            }
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class String
    {
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static string trimEnd(char chr, string str)
        {
            if (str != null)
            {
                return str.TrimEnd(new[] { chr });
            }
            // A null input yields "" rather than null.
            return "";
        }

        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static string[] splitChar(char chr, string str)
        {
            if (str != null)
            {
                return str.Split(new[] { chr });
            }
            // A null input yields an empty array, whereas splitting "" would give one empty
            // element.
            return new string[0];
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Dictionary
    {
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static cc.IDictionary<k, v> Dict<k, v>(cc.IEqualityComparer<k> equalityComparer, cc.IEnumerable<Tuple<k, v>> keyValuePairs)
        {
            // The comparer decides which keys collide; for example, a case-insensitive string
            // comparer merges "A" and "a".
            var result = new cc.Dictionary<k, v>(equalityComparer);
            Microsoft.FSharp.Collections.SeqModule.Iterate(new AddEntry<k, v>(result), keyValuePairs);
            return result;
        }

        [Serializable]
        internal sealed class AddEntry<k, v> : FSharpFunc<Tuple<k, v>, Unit>
        {
            public cc.Dictionary<k, v> result;

            [DebuggerNonUserCode]
            internal AddEntry(cc.Dictionary<k, v> result)
            {
                this.result = result;
            }

            public override Unit Invoke(Tuple<k, v> tupledArg)
            {
                // Indexer assignment is used rather than Add, so a repeated key keeps the value of
                // its last pair instead of throwing.
                result[tupledArg.Item1] = tupledArg.Item2;
                return null;
            }
        }
    }
}
