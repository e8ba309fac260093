/*
 * Parse and ReadRows work as a pair: ReadRows walks the text once as a small state machine and
 * yields each finished row lazily, and Parse takes the first yielded row as the header and pairs
 * every later row with it by position.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// Parses CSV text whose first row holds the column names. Each later row becomes a dictionary
/// from column name to field. Fields may be quoted; inside quotes the delimiter and line breaks are
/// part of the field and "" stands for one quote. Empty lines are skipped.
/// </summary>
public class AvaloniaCSVParserService : ICSVParserService
{
    public char Delimiter { get; set; } = ',';

    public Task<List<Dictionary<string, string>>> Parse(string csv)
    {
        var result = new List<Dictionary<string, string>>();
        List<string>? header = null;

        // A leading byte-order mark is removed so it does not become part of the first column
        // name.
        foreach (var row in ReadRows(csv.TrimStart('\uFEFF')))
        {
            if (header == null)
            {
                header = row;
                continue;
            }

            var dict = new Dictionary<string, string>();
            // Pairing stops at the shorter list: header a,b,c with row 1,2 gives {a:1, b:2}; extra
            // fields are dropped, and a repeated column name keeps the later field.
            for (int i = 0; i < header.Count && i < row.Count; i++)
            {
                dict[header[i]] = row[i];
            }
            result.Add(dict);
        }

        return Task.FromResult(result);
    }

    private IEnumerable<List<string>> ReadRows(string csv)
    {
        var row = new List<string>();
        var field = new StringBuilder();
        bool inQuotes = false;
        // Marks rows that hold a delimiter or a quote, so a line such as "," still yields its two
        // empty fields instead of being skipped as blank.
        bool rowHasContent = false;

        for (int i = 0; i < csv.Length; i++)
        {
            char c = csv[i];

            if (inQuotes)
            {
                if (c == '"')
                {
                    if (i + 1 < csv.Length && csv[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else
                    {
                        inQuotes = false;
                    }
                }
                else
                {
                    field.Append(c);
                }
            }
            else if (c == '"')
            {
                // A quote opens quoted mode even in the middle of a field, and the text around it
                // is kept: a"b"c reads as abc.
                inQuotes = true;
                rowHasContent = true;
            }
            else if (c == Delimiter)
            {
                row.Add(field.ToString());
                field.Clear();
                rowHasContent = true;
            }
            else if (c == '\r' || c == '\n')
            {
                if (c == '\r' && i + 1 < csv.Length && csv[i + 1] == '\n')
                    i++;

                if (rowHasContent || field.Length > 0)
                {
                    row.Add(field.ToString());
                    yield return row;
                }

                row = new List<string>();
                field.Clear();
                rowHasContent = false;
            }
            else
            {
                field.Append(c);
            }
        }

        // Flushes the last row when the text does not end with a line break; an unclosed quote
        // also lands here, with the rest of the text in its field.
        if (rowHasContent || field.Length > 0)
        {
            row.Add(field.ToString());
            yield return row;
        }
    }
}
