/*
 * Sets up a date entry limited to 2024 that may be left empty, then prints for each typed string
 * the text shown back and whether it became null.
 */
using System;
using System.Globalization;
using Library;

// A date field for 2024, which may be left empty.
MyDateEntry entry = new MyDateEntry();
entry.Info = CultureInfo.InvariantCulture.DateTimeFormat;
entry.Format = "yyyy-MM-dd";
entry.MinDate = new DateTime(2024, 1, 1);
entry.MaxDate = new DateTime(2024, 12, 31);
entry.CanNull = true;

// The out-of-range date is clamped to the year's last day.
foreach (string typed in new[] { "2024-03-10", "2025-02-01", "no date", "" })
{
    string shown = entry.Text2Value(typed);
    Console.WriteLine($"typed \"{typed}\" -> \"{shown}\" (IsNull: {entry.IsNull})");
}
