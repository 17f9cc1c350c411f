using Microsoft.Office.Core;
using System.Collections.Generic;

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

      protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
      {
         ribbon = new Ribbon();
         // Used when no settings file exists yet; both entries are protected from removal.
         ribbon.onGetDefaultDirectories = () => new List<string>
         {
            ribbon.OBNETRO_DEFAULT_PROJEC_DIR,
            ribbon.CURRENT_DOCUMENT_FOLDER
         };
         return ribbon;
      }

      public void OpenInObnetro()
      {
      }

      public void SyncFromObnetro()
      {
      }

      public void CopyWidgetAsXml()
      {
      }
   }
}
