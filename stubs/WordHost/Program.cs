// Stand-in for Word as the host of the add-in: it opens a document, creates and starts ThisAddIn as
// the VSTO runtime does, reads the ribbon XML and calls the callbacks it names by their names, as
// Office does. Commands come on standard input, one a line:
//   ribbon                 every control with what its get* callbacks return
//   click ID               the onAction of control ID, when it is enabled
//   select ID N            a dropDown's onAction with item N
//   open PATH              a document with that full name is open in Word
//   call METHOD ARGS...    a method of the add-in's automation object (IAddInWrapper)
//   doc                    each open document, its pictures, selection and custom XML parts
namespace WordHost
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;
    using Microsoft.Office.Core;
    using Microsoft.Office.Tools.Word;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using TestAddIn;

    public class Host
    {
        public readonly WordApplication Word = new WordApplication();
        public readonly WordRibbonUI RibbonUI = new WordRibbonUI();
        public readonly ThisAddIn AddIn;
        public readonly object Ribbon;
        public readonly XDocument RibbonXml;

        public Host(string documentFullName)
        {
            Word.Open(documentFullName);
            AddIn = new ThisAddIn(new ApplicationFactory(), Word);
            ((IStartup)AddIn).Initialize();
            var extensibility = (IRibbonExtensibility)AddIn.RequestService(typeof(IRibbonExtensibility).GUID);
            Ribbon = extensibility;
            RibbonXml = XDocument.Parse(extensibility.GetCustomUI("Microsoft.Word.Document"));
            Callback(RibbonXml.Root.Attribute("onLoad").Value, RibbonUI);
        }

        public IAddInWrapper AutomationObject => (IAddInWrapper)AddIn.RequestService(Guid.Empty);

        /// <summary>Calls the ribbon's public method of that name, as Office does.</summary>
        public object Callback(string name, params object[] arguments)
        {
            var method = Ribbon.GetType().GetMethod(name) ?? throw new MissingMethodException(Ribbon.GetType().Name, name);
            return method.Invoke(Ribbon, arguments);
        }

        public XElement Control(string id) =>
            RibbonXml.Descendants().FirstOrDefault(e => (string)e.Attribute("id") == id) ?? throw new ArgumentException("No control " + id);

        /// <summary>What the callback in attribute (getLabel, getEnabled, ...) of control id returns.</summary>
        public object Get(string id, string attribute, params object[] more)
        {
            var name = (string)Control(id).Attribute(attribute);
            return name == null ? null : Callback(name, new object[] { new WordRibbonControl(id) }.Concat(more).ToArray());
        }

        /// <summary>Calls onAction unless getEnabled says no, as Office does; false when disabled.</summary>
        public bool Click(string id)
        {
            if (Get(id, "getEnabled") is false) return false;
            Get(id, "onAction");
            return true;
        }

        public void Select(string id, int index) => Get(id, "onAction", $"{id}_item{index}", index);

        public IEnumerable<string> DescribeRibbon()
        {
            foreach (var control in RibbonXml.Descendants().Where(e => e.Attribute("id") != null && e.Name.LocalName != "tab" && e.Name.LocalName != "group"))
            {
                var id = (string)control.Attribute("id");
                var line = $"{id}: label \"{(string)control.Attribute("label") ?? Get(id, "getLabel")}\"";
                if (control.Attribute("getEnabled") != null)
                    line += (bool)Get(id, "getEnabled") ? ", enabled" : ", disabled";
                if (control.Attribute("getItemCount") != null)
                {
                    var items = Enumerable.Range(0, (int)Get(id, "getItemCount")).Select(i => Get(id, "getItemLabel", i));
                    line += $", items [{string.Join(", ", items)}], selected {Get(id, "getSelectedItemIndex")}";
                }
                if (control.Attribute("getImage") != null)
                    using (var image = (Bitmap)Get(id, "getImage"))
                        line += $", image {image.Width}x{image.Height}";
                yield return line;
            }
        }

        public IEnumerable<string> DescribeDocuments()
        {
            foreach (var document in Word.OpenDocuments)
            {
                yield return $"document {document.FullName}{(document == Word.Active ? " (active)" : "")}";
                foreach (var shape in document.Shapes(0, document.Content.Count))
                    yield return $"  picture at {shape.Range.Start}: \"{shape.Title}\" {shape.ImageFile}";
                yield return $"  selection {document.Selection.Start}-{document.Selection.End}";
                foreach (var part in document.Parts)
                    yield return $"  xml part: {part.XML}";
            }
        }

        /// <summary>Calls a method of the automation object by name with string and bool arguments.</summary>
        public object Call(string method, string[] arguments)
        {
            var target = typeof(IAddInWrapper).GetMethods().First(m => m.Name == method && m.GetParameters().Length == arguments.Length);
            var values = target.GetParameters().Select((p, i) => p.ParameterType == typeof(bool) ? (object)bool.Parse(arguments[i]) : arguments[i]);
            return target.Invoke(AutomationObject, values.ToArray());
        }

        public void Run(TextReader input, TextWriter output)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>()
                    .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
                if (words.Length == 0) continue;
                try
                {
                    switch (words[0])
                    {
                        case "ribbon": foreach (var l in DescribeRibbon()) output.WriteLine(l); break;
                        case "click": if (!Click(words[1])) output.WriteLine(words[1] + " is disabled"); break;
                        case "select": Select(words[1], int.Parse(words[2])); break;
                        case "open": Word.Open(words[1]); break;
                        case "doc": foreach (var l in DescribeDocuments()) output.WriteLine(l); break;
                        case "call":
                            var result = Call(words[1], words.Skip(2).ToArray());
                            if (result != null) output.WriteLine(result);
                            break;
                        default: output.WriteLine("unknown command: " + words[0]); break;
                    }
                }
                catch (Exception e)
                {
                    output.WriteLine("error: " + (e.InnerException ?? e).Message);
                }
            }
        }

        [STAThread]
        static void Main(string[] args)
        {
            var host = new Host(Path.Combine(Environment.CurrentDirectory, args.Length > 0 ? args[0] : "Document1.docx"));
            host.Run(Console.In, Console.Out);
        }
    }
}
