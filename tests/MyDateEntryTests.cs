/*
 * Exercises MyDateEntry with xUnit. The tests cover writing Value as text in Format, and parsing
 * typed text back with trimming and clamping to MinDate..MaxDate. They also check that moving one
 * bound past the other drags that bound and the value along, and that the CanNull switch decides
 * whether empty text or setting IsNull yields a null state.
 */
using System;
using System.Globalization;
using Library;
using Xunit;

namespace Library.Tests;

public class MyDateEntryTests
{
    // An entry set up as a date field would be, independent of the machine's culture and of today.
    static MyDateEntry Entry()
    {
        MyDateEntry e = new MyDateEntry();
        e.Info = CultureInfo.InvariantCulture.DateTimeFormat;
        e.Format = "yyyy-MM-dd";
        e.MinDate = new DateTime(2024, 1, 1);
        e.MaxDate = new DateTime(2024, 12, 31);
        e.Value = new DateTime(2024, 6, 15);
        return e;
    }

    [Fact]
    public void Value2TextWritesTheDateInFormatOrEmptyWhenNull()
    {
        MyDateEntry e = Entry();
        Assert.Equal("2024-06-15", e.Value2Text());
        e.Format = "dd MMM yyyy";
        Assert.Equal("15 Jun 2024", e.Value2Text());
        e.CanNull = true;
        e.IsNull = true;
        Assert.Equal("", e.Value2Text());
    }

    [Fact]
    public void Text2ValueStoresTheDateClampedOrKeepsThePreviousOne()
    {
        MyDateEntry e = Entry();
        Assert.Equal("2024-03-10", e.Text2Value(" 2024-03-10 "));
        Assert.Equal(new DateTime(2024, 3, 10), e.Value);
        // 2025-02-01 lies past MaxDate 2024-12-31, so the upper bound is stored and shown.
        Assert.Equal("2024-12-31", e.Text2Value("2025-02-01"));
        Assert.Equal("2024-01-01", e.Text2Value("2023-05-05"));
        // Unparsable text keeps the 2024-01-01 stored by the previous call instead of changing
        // Value.
        Assert.Equal("2024-01-01", e.Text2Value("no date"));
        Assert.Equal(new DateTime(2024, 1, 1), e.Value);
    }

    [Fact]
    public void RangeClampsValueAndEachBoundPushesTheOther()
    {
        // With no bounds set, a value is kept unchanged.
        MyDateEntry open = new MyDateEntry();
        open.Value = new DateTime(2024, 6, 15);
        Assert.Equal(new DateTime(2024, 6, 15), open.Value);

        MyDateEntry e = Entry();
        e.Value = new DateTime(2025, 1, 1);
        Assert.Equal(new DateTime(2024, 12, 31), e.Value);
        e.Value = new DateTime(2023, 1, 1);
        Assert.Equal(new DateTime(2024, 1, 1), e.Value);

        // Raising MinDate past MaxDate 2024-12-31 lifts MaxDate to 2025-03-10, and Value
        // 2024-01-01 is clamped up to it.
        e.MinDate = new DateTime(2025, 3, 10);
        Assert.Equal(new DateTime(2025, 3, 10), e.MaxDate);
        Assert.Equal(new DateTime(2025, 3, 10), e.Value);

        // Lowering MaxDate below MinDate 2025-03-10 pulls MinDate down to 2023-03-05, and Value
        // drops with it.
        e.MaxDate = new DateTime(2023, 3, 5);
        Assert.Equal(new DateTime(2023, 3, 5), e.MinDate);
        Assert.Equal(new DateTime(2023, 3, 5), e.Value);
    }

    [Fact]
    public void EmptyTextGivesNullOnlyWithCanNull()
    {
        MyDateEntry e = Entry();
        e.CanNull = true;
        Assert.Equal("", e.Text2Value(""));
        Assert.True(e.IsNull);
        e.Value = new DateTime(2024, 2, 2);
        Assert.False(e.IsNull);
        Assert.Equal("", e.Text2Value("   "));
        Assert.True(e.IsNull);
        // Clearing CanNull ends the null state, so empty text then falls back to the 2024-02-02
        // set earlier.
        e.CanNull = false;
        Assert.False(e.IsNull);

        Assert.Equal("2024-02-02", e.Text2Value(""));
        Assert.False(e.IsNull);
    }

    [Fact]
    public void NullIsRefusedWithoutCanNull()
    {
        MyDateEntry e = Entry();
        // Assert.Throws passes only for exactly the base Exception type, not a subclass; the
        // refused set leaves the entry non-null.
        Assert.Throws<Exception>(() => e.IsNull = true);
        Assert.False(e.IsNull);
        Assert.Equal("2024-06-15", e.Value2Text());
    }
}
