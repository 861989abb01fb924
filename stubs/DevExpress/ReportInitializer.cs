// Stand-in for DevExpress.XtraReports.ReportInitializer, which loads a report's layout resource into the report.
// Here a layout is a small XML file embedded in the report's assembly under the name the code passes:
//   <XtraReport Landscape="true">
//     <Schema><Table Name="T" Columns="Name,Quantity:Int32,HasLoads:Boolean" /></Schema>   (string unless typed)
//     <DetailReportBand Name="..."> <DetailBand Name="..."> <XRLabel Name="..." TopF="0" LeftF="0" WidthF="200" Text="[Name]" Bold="true" /> ...
// Elements are control types; attributes set the properties of the same name; a value "[Column]" binds the property to that
// column of the current row. TopF orders the rows of a band: controls with the same TopF sit side by side.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports
{
    public class ReportInitializer
    {
        private readonly Dictionary<string, XRControl> _controls = new Dictionary<string, XRControl>();

        public ReportInitializer(XtraReport report, string resourceName)
        {
            XElement layout;
            using (var stream = report.GetType().Assembly.GetManifestResourceStream(resourceName)
                                ?? throw new ArgumentException("No layout resource " + resourceName, nameof(resourceName)))
            {
                layout = XElement.Load(stream);
            }

            SetProperties(report, layout);
            foreach (var element in layout.Elements())
            {
                if (element.Name.LocalName == "Schema")
                {
                    report.DataSourceSchema = CreateSchema(element);
                }
                else
                {
                    Add(report, element);
                }
            }
        }

        /// <summary>The control of that name in the layout; a detached one when the layout has none (shapes, decorations).</summary>
        public T GetControl<T>(string name) where T : XRControl, new()
        {
            return _controls.TryGetValue(name, out var control) ? (T)control : new T();
        }

        public XRControlStyle GetStyle(string name) => new XRControlStyle();

        public Parameter GetParameter(string name) => new Parameter();

        private void Add(XRControl parent, XElement element)
        {
            var type = typeof(XRControl).Assembly.GetType("DevExpress.XtraReports.UI." + element.Name.LocalName, throwOnError: true);
            var control = (XRControl)Activator.CreateInstance(type);
            SetProperties(control, element);
            parent.Controls.Add(control);
            _controls[control.Name ?? string.Empty] = control;

            foreach (var child in element.Elements())
            {
                Add(control, child);
            }
        }

        private static void SetProperties(XRControl control, XElement element)
        {
            foreach (var attribute in element.Attributes())
            {
                var property = control.GetType().GetProperty(attribute.Name.LocalName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                               ?? throw new ArgumentException($"{control.GetType().Name} has no property {attribute.Name.LocalName}");
                var value = attribute.Value;
                if (value.StartsWith("[") && value.EndsWith("]"))
                {
                    control.Bindings[property.Name] = value.Substring(1, value.Length - 2);
                }
                else
                {
                    property.SetValue(control, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
                }
            }
        }

        private static string CreateSchema(XElement schema)
        {
            var dataSet = new DataSet();
            foreach (var table in schema.Elements())
            {
                var dataTable = dataSet.Tables.Add((string)table.Attribute("Name"));
                foreach (var column in ((string)table.Attribute("Columns")).Split(','))
                {
                    var parts = column.Trim().Split(':');
                    dataTable.Columns.Add(parts[0], parts.Length > 1 ? Type.GetType("System." + parts[1], throwOnError: true) : typeof(string));
                }
            }
            return dataSet.GetXmlSchema();
        }
    }
}
