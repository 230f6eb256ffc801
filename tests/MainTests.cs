/*
 * Checks Main against figures worked out by hand. The tests cover catalog loading and device
 * selection, the yearly consumption, saving and payback formulas, and whether the parameters.xml
 * copied beside the tests loads and carries a dd.MM.yyyy date.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Calculator;
using Xunit;

// Main keeps its state in static fields: all its tests stay in this one class, which xunit runs in sequence.
public class MainTests
{
    [Fact]
    public void FindDevicesGivesTheFourSmallestThatFit()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "<root date=\"01.12.2026\">"
            + "<device name=\"A\" power=\"0.75\" price=\"1\"/><device name=\"F\" power=\"22\" price=\"1\"/>"
            + "<device name=\"D\" power=\"4\" price=\"1\"/><device name=\"B\" power=\"1.5\" price=\"1\"/>"
            + "<device name=\"C\" power=\"2.2\" price=\"1\"/><device name=\"E\" power=\"5.5\" price=\"1\"/></root>");
        CultureInfo culture = CultureInfo.CurrentCulture;
        // uk-UA writes decimals with a comma, so a successful load proves LoadParameters parses
        // "0.75" with the invariant culture rather than the current one.
        CultureInfo.CurrentCulture = new CultureInfo("uk-UA");
        try
        {
            Main.LoadParameters(file);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
            File.Delete(file);
        }

        // B is kept because 1.5 >= 1.5, A at 0.75 is dropped, and F falls outside Take(4).
        Assert.Equal(new[] { "B", "C", "D", "E" }, Main.FindDevices(1.5).Select(d => d.name));
        // An exact match counts, while a request just above the largest device gives an empty
        // list.
        Assert.Equal(new[] { "F" }, Main.FindDevices(22).Select(d => d.name));
        Assert.Empty(Main.FindDevices(22.1));
    }

    [Fact]
    public void ResultsMatchFiguresWorkedOutByHand()
    {
        Main.power = 10;
        Main.tariff = 2;
        Main.device = new Device() { name = "X", power = 11, price = 65700 };
        Main.hours = new double[] { 8, 8, 4, 4 };
        Main.powers = new double[] { 10, 5, 5, 0 };

        // a day without: 80 + 40 + 20 + 0 = 140; with, n = 3: 80 + 10 + 5 + 0 = 95; n = 2: 80 + 20 + 10 + 0 = 110
        Assert.Equal(51100, Main.PotrebBez(), 6);
        // Each day total is multiplied by 365: 140 * 365 = 51100, 95 * 365 = 34675 and 110 * 365 =
        // 40150.
        Assert.Equal(34675, Main.PotrebS(3), 6);
        Assert.Equal(40150, Main.PotrebS(2), 6);
        // The saving for n = 3 is (51100 - 34675) * 2 = 32850, so the payback is 65700 / 32850 =
        // 2. For n = 2 it is (51100 - 40150) * 2 = 21900, giving 65700 / 21900 = 3.
        Assert.Equal(32850, Main.EconYear(3), 6);
        Assert.Equal(21900, Main.EconYear(2), 6);
        Assert.Equal(2, Main.Srok(3), 6);
        Assert.Equal(3, Main.Srok(2), 6);
    }

    [Fact]
    public void ShippedParametersLoad()
    {
        // The file must be copied to the test output folder for this path to resolve.
        string file = Path.Combine(AppContext.BaseDirectory, "parameters.xml");
        Main.LoadParameters(file);
        Assert.NotEmpty(Main.devices);

        XmlDocument doc = new XmlDocument();
        doc.Load(file);
        // ParseExact throws if the date is missing or in another form, which fails the test
        // without an assert.
        DateTime.ParseExact(doc.DocumentElement.GetAttribute("date"), "dd.MM.yyyy", CultureInfo.InvariantCulture);
    }
}
