using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TestAddIn
{
   public delegate void CallableFunction();
   public delegate List<string> OnGetDefaultDirectories();
   public delegate void UpdateLabelTextDelegate(string text);

   public partial class ThisAddIn
   {
      /// <summary>
      /// Set by Ribbon_Load; shows a datafile name on the ribbon label.
      /// </summary>
      public UpdateLabelTextDelegate UpdateLabelTextDelegate;
      public string OfficeDirPath;
      public string OfficeWrappersDirPath;
      private Ribbon ribbon;
      private readonly AddInUtilities utilities = new AddInUtilities();

      protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
      {
         ribbon = new Ribbon();
         // Used when no settings file exists yet; both entries are protected from removal.
         ribbon.onGetDefaultDirectories = () => new List<string>
         {
            ribbon.OBNETRO_DEFAULT_PROJECT_DIR,
            ribbon.CURRENT_DOCUMENT_FOLDER
         };
         return ribbon;
      }

      protected override object RequestComAddInAutomationService()
      {
         return utilities;
      }

      /// <summary>
      /// Starts Obnetro with the selected widget's datafile, taken from the first lookup directory
      /// that holds it.
      /// </summary>
      public void OpenInObnetro()
      {
         var widget = AddInUtilities.SelectedWidget();
         if (widget == null)
         {
            utilities.ShowMessage("No widget is selected");
            return;
         }
         var document = AddInUtilities.ActiveDocument();
         var datafile = (string)AddInUtilities.FindWidgetXml(document, widget.Title, out _).Element("Datafile");
         foreach (var directory in ribbon.LookupDirectories)
         {
            string folder = directory;
            if (directory == ribbon.CURRENT_DOCUMENT_FOLDER)
               folder = document.Path;
            else if (directory == ribbon.OBNETRO_DEFAULT_PROJECT_DIR)
               folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Obnetro");
            var path = Path.Combine(folder, datafile);
            if (File.Exists(path))
            {
               Process.Start("Obnetro.exe", $"\"{path}\"");
               return;
            }
         }
         utilities.ShowMessage($"{datafile} is in none of the lookup directories");
      }

      /// <summary>
      /// Every widget of the active document takes its picture again from its image file, which
      /// Obnetro renders anew, keeping its place, title and XML part.
      /// </summary>
      public void SyncFromObnetro()
      {
         var document = AddInUtilities.ActiveDocument();
         if (document == null)
         {
            utilities.ShowMessage("No document is open");
            return;
         }
         foreach (var widget in document.InlineShapes.Cast<InlineShape>().ToList())
         {
            var xml = AddInUtilities.FindWidgetXml(document, widget.Title, out _);
            if (xml == null)
               continue;
            try
            {
               AddInUtilities.InsertPicture(document, widget.Range, (string)xml.Element("ImageFilepath"), widget.Title);
            }
            catch (COMException e)
            {
               utilities.ShowMessage(e.Message);
            }
         }
      }

      /// <summary>
      /// Puts the selected widget's control XML on the clipboard as text.
      /// </summary>
      public void CopyWidgetAsXml()
      {
         var widget = AddInUtilities.SelectedWidget();
         if (widget == null)
         {
            utilities.ShowMessage("No widget is selected");
            return;
         }
         var xml = AddInUtilities.FindWidgetXml(AddInUtilities.ActiveDocument(), widget.Title, out _);
         Clipboard.SetText((string)xml.Element("ControlXml"));
      }
   }
}
