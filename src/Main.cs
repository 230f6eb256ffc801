/*
 * Holds the calculator's shared state in static fields: a device catalog read from XML, motor
 * power, average power, tariff, the chosen device, and hours and power for four daily periods. The
 * pages write these fields, then the energy methods read them. PotrebBez sums each period's hours
 * times its power. PotrebS scales each period by the ratio of its power to the motor power, raised
 * to n. EconYear and Srok turn the difference into a yearly saving and a payback figure, so hours,
 * powers, power, tariff and device must all be set before they are called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Calculator
{
    public class Device
    {
        public string name;
        public double power;
        public double price;
    }

    public static class Main
    {
        public static bool avgPowerHourChanged;

        public static List<Device> devices = new List<Device>();

        public static double power;
        public static double avgPowerHour;
        public static double tariff;
        public static Device device;
        public static double[] hours = new double[4];
        public static double[] powers = new double[4];

        public static void LoadParameters(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);

            devices.Clear();
            foreach (XmlElement e in doc.SelectNodes("/root/device"))
            {
                devices.Add(new Device()
                {
                    name = e.GetAttribute("name"),
                    power = double.Parse(e.GetAttribute("power"), CultureInfo.InvariantCulture),
                    price = double.Parse(e.GetAttribute("price"), CultureInfo.InvariantCulture)
                });
            }
        }

        public static List<Device> FindDevices(double power)
        {
            // Keeps devices rated at least the requested power, smallest first, and at most four
            // of them. For example, a request of 1.5 gives B, C, D and E from the test catalog. If
            // nothing fits, the list is empty.
            return devices.Where(d => d.power >= power).OrderBy(d => d.power).Take(4).ToList();
        }

        public static double PeriodBez(int i)
        {
            return hours[i] * powers[i];
        }

        public static double PeriodS(int i, int n)
        {
            // Worked example: 4 hours, motor power 10, period power 5 and n = 3 give 4 * 10 * 0.5³
            // = 5.
            return hours[i] * power * Math.Pow(powers[i] / power, n);
        }

        public static double PotrebBez()
        {
            double sum = 0;
            for (int i = 0; i < 4; i++)
            {
                sum += PeriodBez(i);
            }
            // The daily total is multiplied by 365 days to give a yearly figure.
            return 365 * sum;
        }

        public static double PotrebS(int n)
        {
            double sum = 0;
            for (int i = 0; i < 4; i++)
            {
                sum += PeriodS(i, n);
            }
            return 365 * sum;
        }

        public static double EconYear(int n)
        {
            return (PotrebBez() - PotrebS(n)) * tariff;
        }

        public static double Srok(int n)
        {
            // Dividing the price by the yearly saving gives 65700 / 32850 = 2. A zero saving makes
            // this double division return infinity rather than throw.
            return device.price / EconYear(n);
        }
    }
}
