/*
 * Declares, as a COM-visible interface, the operations other components can call on the add-in,
 * keyed by datafile and widget name. PerformPasteAction is a delegate type that takes no arguments
 * and returns nothing.
 */
using System.Runtime.InteropServices;

public delegate void PerformPasteAction();

[ComVisible(true)]
public interface IAddInWrapper
{
   void Test(string output);
   void AddImage(string datafileName, string widgetName, string imageFilepath, string controlXml, bool isPasting);
   void SelectDsObject(string datafile, string name);
   bool IsDsObjectContained(string datafileName, string widgetName);
   void UnlinkDocument();
   void LinkDocument(string officeDocument);
   void ShowMessage(string message);
   void UpdateSelectedWidget(string datafileName, string widgetName, string imageFilepath, string controlXml);
}
