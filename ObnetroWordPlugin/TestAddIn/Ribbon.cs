/*
 * Supplies Word's ribbon with its XML and the public callbacks Office invokes by name. These cover
 * three menu actions forwarded to Globals.ThisAddIn on new threads, image and label lookups, and a
 * dropdown for editing an ordered list of lookup directories. Ribbon_Load must run first: it
 * stores the IRibbonUI, sets the add-in's directory paths, and loads the list from LookupPaths.txt
 * or from onGetDefaultDirectories. LookupDirectories and selectedDirectoryIndex are the shared
 * state. Edits end in RefreshRibbonUI, which writes the list back to the file and invalidates the
 * ribbon so Office queries the callbacks again.
 */
using Microsoft.Office.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace TestAddIn
{
   /// <summary>
   /// Office calls GetCustomUI for the markup and then Ribbon_Load. The public methods that take an
   /// IRibbonControl are ribbon callbacks.
   /// </summary>
   [System.Runtime.InteropServices.ComVisible(true)]
   public class Ribbon : IRibbonExtensibility
   {
      /// <summary>
      /// Delay, in milliseconds, that MenuItemClicked waits on the worker thread before it runs a
      /// menu action.
      /// </summary>
      private const int millisecondsTimeout = 100;
      /// <summary>
      /// Set in Ribbon_Load, before any other method here calls Invalidate or InvalidateControl on
      /// it.
      /// </summary>
      IRibbonUI ribbon;
      /// <summary>
      /// Ordered by priority, with index 0 first, and saved to lookupDirectoriesFilePath one path
      /// per line.
      /// </summary>
      public List<string> LookupDirectories;
      /// <summary>
      /// Index into LookupDirectories of the dropdown's selected entry. The enable callbacks and
      /// the move and remove actions all index the list with it.
      /// </summary>
      private int selectedDirectoryIndex;
      private string lookupDirectoriesFilePath;
      private string widgetName;
      /// <summary>
      /// Must be assigned before Ribbon_Load when the settings file may be missing, since
      /// GetListOfLookupDirectories calls it directly.
      /// </summary>
      public OnGetDefaultDirectories onGetDefaultDirectories;
      /// <summary>
      /// These two fixed entries can be reordered but not removed; isRemovingEnabled compares
      /// against them by exact string.
      /// </summary>
      internal readonly string OBNETRO_DEFAULT_PROJECT_DIR = "Default Obnetro project folder";
      internal readonly string CURRENT_DOCUMENT_FOLDER = "Current document folder";
      
      public Ribbon()
      {
      }

      /// <summary>
      /// The file is rewritten first. Invalidate then makes Office call the dropdown and enable
      /// callbacks again, so the ribbon matches the new list and selection.
      /// </summary>
      private void RefreshRibbonUI()
      {
         SaveLookupDirectoriesToFile();
         ribbon.Invalidate();
      }

      public bool isPriorityUpEnabled(IRibbonControl control)
      {
         // The top entry cannot move up, because PriorityUpAction would otherwise insert at index
         // -1 and throw.
         return selectedDirectoryIndex != 0;
      }

      public bool isPriorityDownEnabled(IRibbonControl control)
      {
         // The last entry cannot move down, because PriorityDownAction inserts at
         // selectedDirectoryIndex + 2, which is past Count there.
         return selectedDirectoryIndex != (LookupDirectories.Count - 1);
      }

      public bool isRemovingEnabled(IRibbonControl control)
      {
         string selectedDirectory = LookupDirectories[selectedDirectoryIndex];

         return !((selectedDirectory == OBNETRO_DEFAULT_PROJECT_DIR)
             || (selectedDirectory == CURRENT_DOCUMENT_FOLDER));
      }

      private void SaveLookupDirectoriesToFile()
      {
         // Creates the UserSettings folder if it is absent, since WriteAllLines does not create
         // folders; the file is overwritten on each save.
         Directory.CreateDirectory(Directory.GetParent(lookupDirectoriesFilePath).FullName);
         File.WriteAllLines(lookupDirectoriesFilePath, LookupDirectories.ToArray());
      }

      public string GetCustomUI(string ribbonID)
      {
         // The ribbonID is ignored, so every ribbon gets the same embedded markup.
         return GetResourceText("TestAddIn.Ribbon.xml");
      }

      /// <summary>
      /// Runs on the worker thread a menu action starts. The argument arrives as object because
      /// Thread passes one untyped parameter.
      /// </summary>
      private void MenuItemClicked(object function)
      {
         Thread.Sleep(millisecondsTimeout);
         (function as CallableFunction).Invoke();
      }

      public void OpenInObnetro(IRibbonControl control)
      {
         // Running the action on a new thread lets this ribbon callback return at once.
         CallableFunction function = new CallableFunction(Globals.ThisAddIn.OpenInObnetro);
         Thread openingThread = new Thread(MenuItemClicked);
         openingThread.Start(function);
      }
      
      public void SyncFromObnetro(IRibbonControl control)
      {
         CallableFunction function = new CallableFunction(Globals.ThisAddIn.SyncFromObnetro);
         Thread syncingThread = new Thread(MenuItemClicked);
         syncingThread.Start(function);
      }

      public void CopyAsXml(IRibbonControl control)
      {
         CallableFunction function = new CallableFunction(Globals.ThisAddIn.CopyWidgetAsXml);
         Thread copyingThread = new Thread(MenuItemClicked);
         // Only the copying thread is made single-threaded apartment, and this is set before
         // Start, as Thread requires.
         copyingThread.SetApartmentState(ApartmentState.STA);
         copyingThread.Start(function);
      }

      public System.Drawing.Bitmap GetImage(IRibbonControl control)
      {
         // Each call loads a new Bitmap from OfficeWrappersDirPath, which Ribbon_Load must already
         // have set.
         switch (control.Id)
         {
            case "ObnetroMenu":
               return new System.Drawing.Bitmap(Path.Combine(
                  Globals.ThisAddIn.OfficeWrappersDirPath, "obnetro.bmp"));

            case "OpenInObnetro":
               return new System.Drawing.Bitmap(Path.Combine(
                  Globals.ThisAddIn.OfficeWrappersDirPath, "obnetro.bmp"));

            case "CopyAsXml":
               return new System.Drawing.Bitmap(Path.Combine(
                  Globals.ThisAddIn.OfficeWrappersDirPath, "xml.bmp"));

            case "SyncFromObnetro":
               return new System.Drawing.Bitmap(Path.Combine(
                  Globals.ThisAddIn.OfficeWrappersDirPath, "sync.bmp"));
         }

         // An unknown control id falls back to obnetro.bmp.
         return new System.Drawing.Bitmap(Path.Combine(
                  Globals.ThisAddIn.OfficeWrappersDirPath, "obnetro.bmp"));
      }

      /// <summary>
      /// Office calls getItemCount, then getItemLabel for each index from 0 to count - 1, and
      /// getSelectedItemIndex to mark the current entry.
      /// </summary>
      public int getItemCount(IRibbonControl control)
      {
         return LookupDirectories.Count;
      }

      public string getItemLabel(IRibbonControl control, int index)
      {
         return LookupDirectories[index];
      }

      public int getSelectedItemIndex(IRibbonControl ctl)
      {
         return selectedDirectoryIndex;
      }

      /// <summary>
      /// Order matters here. OfficeDirPath feeds the wrappers and common paths, the common path
      /// feeds the settings file path, and that path must be set before the list loads. With
      /// LocalAppData as L, the file is L\Obnetro
      /// Extensions\OfficeExtensions\Common\UserSettings\LookupPaths.txt.
      /// </summary>
      public void Ribbon_Load(IRibbonUI ribbonUI)
      {
         ribbon = ribbonUI;
         // Lets ThisAddIn change the widget label through UpdateLabelText.
         Globals.ThisAddIn.UpdateLabelTextDelegate = new UpdateLabelTextDelegate(UpdateLabelText);
         Globals.ThisAddIn.OfficeDirPath = Path.Combine(
            Environment.GetEnvironmentVariable("LocalAppData"), "Obnetro Extensions", "OfficeExtensions");
         Globals.ThisAddIn.OfficeWrappersDirPath = Path.Combine(
            Globals.ThisAddIn.OfficeDirPath, "Word", "Wrappers");
         Utils.OfficeCommonDirPath = Path.Combine(Globals.ThisAddIn.OfficeDirPath, "Common");
         // The first entry starts out selected.
         selectedDirectoryIndex = 0;
         lookupDirectoriesFilePath = Path.Combine(Utils.OfficeCommonDirPath, "UserSettings", "LookupPaths.txt");
         LookupDirectories = GetListOfLookupDirectories();
         // This also writes the list, so a default list from onGetDefaultDirectories is saved to
         // the file on the first load.
         RefreshRibbonUI();
      }

      private List<string> GetListOfLookupDirectories()
      {
         // Without a saved file, the defaults come from the delegate. Otherwise each line, blank
         // ones included, becomes one entry in file order.
         if (!File.Exists(lookupDirectoriesFilePath))
            return onGetDefaultDirectories();

         return File.ReadAllLines(lookupDirectoriesFilePath).ToList();
      }

      public void onAddNewLookupDiretory(IRibbonControl control)
      {
         // A cancelled dialog adds nothing, but the list is still saved and the ribbon refreshed.
         AddDirectoryToLookupDirectories();
         RefreshRibbonUI();
      }

      public void onRemoveLookupDiretory(IRibbonControl control)
      {
         LookupDirectories.RemoveAt(selectedDirectoryIndex);
         
         // Removing the last entry leaves the index one past the end, so it moves back. With 3
         // entries and index 2, Count becomes 2 after removal and the index becomes 1.
         if (selectedDirectoryIndex >= LookupDirectories.Count)
            selectedDirectoryIndex--;

         RefreshRibbonUI();
      }

      public void PriorityUpAction(IRibbonControl control)
      {
         // Inserts a copy one place higher, then removes the original, which has shifted down by
         // one. With [A, B, C] and index 1, Insert(0, B) gives [B, A, B, C], RemoveAt(2) gives [B,
         // A, C], and the index follows to 0.
         LookupDirectories.Insert(selectedDirectoryIndex - 1, LookupDirectories[selectedDirectoryIndex]);
         LookupDirectories.RemoveAt(selectedDirectoryIndex + 1);
         SaveLookupDirectoriesToFile();
         selectedDirectoryIndex--;
         RefreshRibbonUI();
      }

      public void PriorityDownAction(IRibbonControl control)
      {
         // Inserts a copy after the next entry, then removes the original, which has not shifted.
         // With [A, B, C] and index 0, Insert(2, A) gives [A, B, A, C], RemoveAt(0) gives [B, A,
         // C], and the index follows to 1.
         LookupDirectories.Insert(selectedDirectoryIndex + 2, LookupDirectories[selectedDirectoryIndex]);
         LookupDirectories.RemoveAt(selectedDirectoryIndex);
         SaveLookupDirectoriesToFile();
         selectedDirectoryIndex++;
         RefreshRibbonUI();
      }

      public void onAction(IRibbonControl control, string selectedId, int SelectedItemIndex)
      {
         // Only the index of the chosen dropdown item is kept.
         this.selectedDirectoryIndex = SelectedItemIndex;
         RefreshRibbonUI();
      }
      
      public void AddDirectoryToLookupDirectories()
      {
         using (FolderBrowserDialog browser = new FolderBrowserDialog())
         {
            DialogResult result = browser.ShowDialog();

            // A chosen folder is appended, so it gets the lowest priority. Paths are not checked
            // against the list, so the same path can appear twice.
            if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(browser.SelectedPath))
               LookupDirectories.Add(browser.SelectedPath);
         }
      }

      private void UpdateLabelText(string text)
      {
         // Stored with a prefix, so text "x.dat" becomes "Datafile: x.dat". Invalidating only this
         // control makes Office fetch its label again.
         widgetName = "Datafile: " + text;
         ribbon.InvalidateControl("uniqueWidgetNameLabel");
      }

      public string GetAddLookupDirectoryButtonLabel(IRibbonControl control)
      {
         return "Add new directory";
      }

      public string GetRemoveLookupDirectoryButtonLabel(IRibbonControl control)
      {
         return "Remove selected";
      }

      public string GetPriorityUpLabel(IRibbonControl control)
      {
         return "Move up";
      }

      public string GetPriorityDownLabel(IRibbonControl control)
      {
         return "Move down";
      }

      /// <summary>
      /// Returns null until UpdateLabelText first runs.
      /// </summary>
      public string GetButtonLabel(IRibbonControl control)
      {
         return widgetName;
      }

      /// <summary>
      /// Gives other code the directory currently selected in the dropdown.
      /// </summary>
      public string GetLookupDirectory()
      {
         return LookupDirectories[selectedDirectoryIndex];
      }

      private static string GetResourceText(string resourceName)
      {
         var asm = System.Reflection.Assembly.GetExecutingAssembly();
         var resourceNames = asm.GetManifestResourceNames();
         
         // Manifest resource names are namespace-qualified and matched case-insensitively; the
         // first match is read whole.
         for (int i = 0; i < resourceNames.Length; ++i)
         {
            if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
            {
               using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
               {
                  if (resourceReader != null)
                  {
                     return resourceReader.ReadToEnd();
                  }
               }
            }
         }
         // Reached when no embedded resource matches the name.
         return null;
      }
   }
}
