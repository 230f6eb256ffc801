// Stand-in for the FastReport .NET reporting library, which no package registry serves here.
// Only what Calculator calls: a template of texts, its [Name] parameters and a plain preview.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml;
using FastReport.Data;
using FastReport.Utils;

namespace FastReport
{
    [Flags]
    public enum PreviewButtons
    {
        Print = 1,
        Save = 2,
        Zoom = 4,
        PageSetup = 8,
        Close = 16
    }

    public class PreviewSettings
    {
        public PreviewButtons Buttons { get; set; }
    }

    public class Report
    {
        private readonly List<string> texts = new List<string>();
        private readonly List<Parameter> parameters = new List<Parameter>();

        // The template is XML; every element's Text attribute is one line of the report, in document order.
        public void Load(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            texts.Clear();
            foreach (XmlAttribute a in doc.SelectNodes("//@Text"))
            {
                texts.Add(a.Value);
            }
        }

        public void SetParameterValue(string name, object value)
        {
            Parameter p = parameters.Find(x => x.Name == name);
            if (p == null)
            {
                parameters.Add(p = new Parameter() { Name = name });
            }
            p.Value = value;
        }

        public void Show()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string text in texts)
            {
                sb.AppendLine(Regex.Replace(text, @"\[(\w+)\]", m =>
                {
                    Parameter p = parameters.Find(x => x.Name == m.Groups[1].Value);
                    return p == null ? m.Value : Convert.ToString(p.Value);
                }));
            }
            MessageBox.Show(sb.ToString(), Res.PreviewCaption);
        }
    }
}

namespace FastReport.Data
{
    public class Parameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }
}

namespace FastReport.Utils
{
    public static class Config
    {
        public static PreviewSettings PreviewSettings { get; } = new PreviewSettings();
    }

    public static class Res
    {
        public static string PreviewCaption { get; private set; } = "Preview";

        // The locale is XML; the Caption attribute of its Preview element titles the preview window.
        public static void LoadLocale(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            XmlElement preview = (XmlElement)doc.SelectSingleNode("//Preview");
            if (preview != null)
            {
                PreviewCaption = preview.GetAttribute("Caption");
            }
        }
    }
}
