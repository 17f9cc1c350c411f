using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TestAddIn
{
   /// <summary>
   /// The add-in's automation object, which AddInCOMWrapperClass gets through
   /// COMAddIns.Item("ObnetroWordPlugin").Object. A widget is an inline picture titled
   /// "datafileName|widgetName" with one custom XML part that keeps its datafile, widget name, image
   /// file path and control XML. Widget calls act on the linked document, else on the active one.
   /// </summary>
   [ComVisible(true)]
   [ClassInterface(ClassInterfaceType.None)]
   public class AddInUtilities : IAddInWrapper
   {
      private Document linkedDocument;

      private static Microsoft.Office.Interop.Word.Application Application => Globals.ThisAddIn.Application;

      /// <summary>
      /// The linked document, made active so that the selection is its own; else the active one,
      /// or null when Word has no document open.
      /// </summary>
      private Document TargetDocument()
      {
         linkedDocument?.Activate();
         return linkedDocument ?? ActiveDocument();
      }

      internal static Document ActiveDocument()
      {
         try
         {
            return Application.ActiveDocument;
         }
         catch (COMException)
         {
            return null;
         }
      }

      internal static string Title(string datafileName, string widgetName)
      {
         return datafileName + "|" + widgetName;
      }

      internal static InlineShape FindWidget(Document document, string title)
      {
         return document.InlineShapes.Cast<InlineShape>().FirstOrDefault(shape => shape.Title == title);
      }

      /// <summary>
      /// The widget in the selection, or null when none is selected or no document is open.
      /// </summary>
      internal static InlineShape SelectedWidget()
      {
         var document = ActiveDocument();
         return document == null ? null : Application.Selection.InlineShapes.Cast<InlineShape>()
            .FirstOrDefault(shape => FindPart(document, shape.Title) != null);
      }

      /// <summary>
      /// The widget's custom XML part, found by the datafile and widget name it keeps.
      /// </summary>
      internal static XElement FindWidgetXml(Document document, string title, out CustomXMLPart part)
      {
         foreach (CustomXMLPart candidate in document.CustomXMLParts)
         {
            var xml = XDocument.Parse(candidate.XML).Root;
            if (xml.Name == "ObnetroWidget" && Title((string)xml.Element("Datafile"), (string)xml.Element("WidgetName")) == title)
            {
               part = candidate;
               return xml;
            }
         }
         part = null;
         return null;
      }

      internal static CustomXMLPart FindPart(Document document, string title)
      {
         FindWidgetXml(document, title, out CustomXMLPart part);
         return part;
      }

      /// <summary>
      /// Puts the picture in place of range (after it when range is collapsed), titled.
      /// </summary>
      internal static InlineShape InsertPicture(Document document, Range range, string imageFilepath, string title)
      {
         object linkToFile = false, saveWithDocument = true, at = range;
         var shape = document.InlineShapes.AddPicture(imageFilepath, ref linkToFile, ref saveWithDocument, ref at);
         shape.Title = title;
         return shape;
      }

      /// <summary>
      /// Inserts the picture, and then replaces replacedPart, if any, with the widget's new XML part.
      /// </summary>
      private void InsertWidget(Document document, Range range, string datafileName, string widgetName, string imageFilepath, string controlXml, CustomXMLPart replacedPart)
      {
         InlineShape shape;
         try
         {
            shape = InsertPicture(document, range, imageFilepath, Title(datafileName, widgetName));
         }
         catch (COMException e)
         {
            ShowMessage(e.Message);
            return;
         }
         replacedPart?.Delete();
         document.CustomXMLParts.Add(new XElement("ObnetroWidget",
            new XElement("Datafile", datafileName),
            new XElement("WidgetName", widgetName),
            new XElement("ImageFilepath", imageFilepath),
            new XElement("ControlXml", controlXml)).ToString(SaveOptions.DisableFormatting));
         shape.Select();
         Globals.ThisAddIn.UpdateLabelTextDelegate?.Invoke(datafileName);
      }

      public void AddImage(string datafileName, string widgetName, string imageFilepath, string controlXml, bool isPasting)
      {
         var document = TargetDocument();
         if (document == null)
         {
            ShowMessage("No document is open");
            return;
         }
         var range = Application.Selection.Range;
         // Pasting replaces the selection; otherwise the picture goes after it.
         if (!isPasting)
            range.Start = range.End;
         InsertWidget(document, range, datafileName, widgetName, imageFilepath, controlXml, null);
      }

      public bool IsDsObjectContained(string datafileName, string widgetName)
      {
         var document = TargetDocument();
         return document != null && FindWidget(document, Title(datafileName, widgetName)) != null;
      }

      public void SelectDsObject(string datafile, string name)
      {
         var document = TargetDocument();
         var widget = document == null ? null : FindWidget(document, Title(datafile, name));
         if (widget == null)
         {
            ShowMessage($"{name} of {datafile} is not in the document");
            return;
         }
         widget.Select();
         Globals.ThisAddIn.UpdateLabelTextDelegate?.Invoke(datafile);
      }

      public void UpdateSelectedWidget(string datafileName, string widgetName, string imageFilepath, string controlXml)
      {
         var document = TargetDocument();
         var widget = SelectedWidget();
         if (widget == null)
         {
            ShowMessage("No widget is selected");
            return;
         }
         // The new picture takes the place of the old one.
         InsertWidget(document, widget.Range, datafileName, widgetName, imageFilepath, controlXml, FindPart(document, widget.Title));
      }

      public void LinkDocument(string officeDocument)
      {
         var document = Application.Documents.Cast<Document>().FirstOrDefault(d => d.FullName == officeDocument);
         if (document == null)
         {
            ShowMessage($"{officeDocument} is not open in Word");
            return;
         }
         linkedDocument = document;
         document.Activate();
      }

      public void UnlinkDocument()
      {
         linkedDocument = null;
      }

      public void ShowMessage(string message)
      {
         MessageBox.Show(message);
      }

      public void Test(string output)
      {
         MessageBox.Show(output);
      }
   }
}
