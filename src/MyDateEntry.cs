using System;
using System.Globalization;

namespace Library;

/// <summary>
/// Provides methods and properties for handling date entry with customizable format, null handling, and range
/// constraints.
/// </summary>
/// <remarks>Use the MyDateEntry class to parse and format dates according to a specified culture, supporting
/// optional null values and minimum/maximum date bounds. This class is useful for UI components where flexible date
/// input and validation are required. When a date is parsed or set, its value is automatically constrained within the
/// specified minimum and maximum dates if defined.</remarks>
public class MyDateEntry
{
    bool can_null;
    bool is_null;
    DateTime date;
    DateTime min;
    DateTime max;
    DateTimeFormatInfo info;
    string format;

    public MyDateEntry()
    {
        can_null = false;
        is_null = false;
        date = DateTime.Today;
        min = DateTime.MinValue;
        max = DateTime.MaxValue;
        // A clone is used so that later changes through Info do not alter the current culture's
        // shared format object.
        info = (DateTimeFormatInfo)CultureInfo.CurrentCulture.DateTimeFormat.Clone();
        format = "d";
    }

    public bool CanNull
    {
        get => can_null;
        set
        {
            can_null = value;
            if (!can_null)
            {
                // Turning nulls off also clears any null state, so IsNull never stays true without
                // CanNull.
                IsNull = false;
            }
        }
    }

    public bool IsNull
    {
        get => is_null;
        set
        {
            if (!can_null && value)
            {
                throw new Exception("MyDateControl - Null value is not allowed");
            }
            is_null = value;
        }
    }

    public DateTime Value
    {
        get => date;
        set
        {
            DateTime x = value;
            if (x < min)
            {
                x = min;
            }
            if (x > max)
            {
                x = max;
            }
            date = x;
            // Assigning a date always clears the null state, even when CanNull is false.
            is_null = false;
        }
    }

    public DateTime MinDate
    {
        get => min;
        set
        {
            // Pushing max up first keeps min no later than max, so the clamps below always have a
            // valid range; for example, setting MinDate to 10 March while max is 5 March moves
            // both to 10 March.
            if (max < value)
            {
                max = value;
            }
            min = value;
            if (date < min)
            {
                date = min;
            }
            if (date > max)
            {
                date = max;
            }
        }
    }

    public DateTime MaxDate
    {
        get => max;
        set
        {
            // Pulling min down keeps min no later than max, mirroring MinDate.
            if (min > value)
            {
                min = value;
            }
            max = value;
            if (date < min)
            {
                date = min;
            }
            if (date > max)
            {
                date = max;
            }
        }
    }

    public DateTimeFormatInfo Info
    {
        get => info;
        set => info = value;
    }

    public string Format
    {
        get => format;
        set => format = value;
    }

    public string Value2Text()
    {
        string result = string.Empty;
        if (!is_null)
        {
            result = date.ToString(format, info);
        }
        return result;
    }

    public string Text2Value(string Text)
    {
        string t = Text.Trim();
        // An empty entry becomes null only when CanNull is set; otherwise it falls through to
        // parsing, which fails, so the previous date is kept and shown again.
        if (can_null && t.Length == 0)
        {
            is_null = true;
        }
        else
        {
            is_null = false;
            try
            {
                DateTime x = DateTime.Parse(t, info, DateTimeStyles.AllowWhiteSpaces);
                if (x < min)
                {
                    x = min;
                }
                if (x > max)
                {
                    x = max;
                }
                date = x;
            }
            catch
            {
                // Intentionally ignoring parse errors and keeping the current value.
            }
        }
        // The text is rebuilt from the stored date, so the caller sees the clamped or kept value
        // rather than what was typed.
        return Value2Text();
    }
}
