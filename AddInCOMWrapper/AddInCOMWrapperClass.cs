/*
 * Lets a COM client drive a Word add-in, found under the key "ObnetroWordPlugin", without
 * referencing its assembly. SetWordApp attaches to a running Word or starts one, looks the add-in
 * up in COMAddIns and keeps its exposed object as IAddInWrapper in utilities. Most public methods
 * forward to utilities through null-conditional calls, so they silently do nothing until a
 * SetWordApp call has found the add-in. LinkDocument, SelectDsObject and UnlinkDocument call
 * SetWordApp themselves; the other forwarding methods depend on an earlier such call.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// This class is used to make sure the method can be accessed from a COM client which has no direct reference to the ObnetroWordPlugin.dll.
/// </summary>
public class AddInCOMWrapperClass
{
    private Application wordApp;
    /// <summary>
    /// Null until SetWordApp finds the add-in. Once set, it stays set for later calls on this
    /// instance.
    /// </summary>
    IAddInWrapper utilities = null;
    /// <summary>
    /// Passed by reference for every optional Word interop parameter that is left at its default.
    /// </summary>
    private object missing = Missing.Value;

    /// <summary>
    /// Attaches to a running Word or starts one for the check, then reports false on any failure
    /// instead of throwing, so a COM client gets a plain answer even when Word is absent.
    /// </summary>
    public bool IsWordPluginInstalled()
    {
        Application word = null;
        bool startedForCheck = false;
        try
        {
            try
            {
                word = (Application)Marshal.GetActiveObject("Word.Application");
            }
            catch (COMException)
            {
                Type type = Type.GetTypeFromProgID("Word.Application");
                word = (Application)Activator.CreateInstance(type);
                startedForCheck = true;
            }

            object key = "ObnetroWordPlugin";
            // Any exception from this lookup lands in the outer catch, which logs it and reports
            // false.
            return (word.COMAddIns.Item(ref key) != null);

        }
        catch (Exception e)
        {
            Utils.WriteLogFile("IsWordPluginInstalled", e.Message);
            return false;
        }
        finally
        {
            // A Word that was started only for this check is closed and released again.
            if (startedForCheck)
            {
                word.Quit(ref missing, ref missing, ref missing);
                Marshal.ReleaseComObject(word);
            }
        }
    }

    public void LinkDocument(String activeOfficeDocument)
    {
        SetWordApp();
        // SetWordApp has already reported why Word could not be reached.
        if (wordApp == null)
        {
            return;
        }
        // Word is made visible before the document opens. A Word instance started by SetWordApp
        // would otherwise stay hidden.
        wordApp.Visible = true;

        if (File.Exists(activeOfficeDocument))
        {
            object docPath = activeOfficeDocument;
            object readOnly = false;
            // The path is opened writable (readOnly false) before the add-in is asked to link it.
            // The add-in therefore receives a path that is already open in Word.
            wordApp.Documents.Open(ref docPath, ref missing, ref readOnly, ref missing, ref missing,
                                   ref missing, ref missing, ref missing, ref missing, ref missing,
                                   ref missing, ref missing, ref missing, ref missing, ref missing,
                                   ref missing);
            utilities?.LinkDocument(activeOfficeDocument);
        }
        else
        {
            utilities?.ShowMessage("File does not exist");
        }
    }

    private void SetWordApp()
    {
        try
        {
            try
            {
                wordApp = (Application)Marshal.GetActiveObject("Word.Application");
            }
            catch (COMException)
            {
                Type type = Type.GetTypeFromProgID("Word.Application");
                wordApp = (Application)Activator.CreateInstance(type);
            }

            object key = "ObnetroWordPlugin";
            // The add-in's Object is cast with as, so an object that does not implement
            // IAddInWrapper gives null rather than an exception.
            var plugin = wordApp.COMAddIns.Item(ref key).Object as IAddInWrapper;
            // When no wrapper is found, utilities keeps whatever an earlier call stored.
            if (plugin != null)
            {
                utilities = plugin;
            }
        }
        catch (Exception e)
        {
            // Failures to reach Word or the add-in are shown rather than thrown. In that case
            // wordApp or utilities may be left null.
            Utils.ShowCallStackErrorMessage(e.Message);
        }
    }

    public void CreateObjectAndSetImage(string datafileName,
                                        string widgetName,
                                        string imageFilepath,
                                        string controlXml,
                                        bool isPasting)
    {
        utilities?.AddImage(datafileName, widgetName, imageFilepath, controlXml, isPasting);
    }

    public bool IsDsObjectContained(string datafileName, string widgetName)
    {
        // Answers false when no add-in is connected instead of throwing.
        return (utilities != null) && utilities.IsDsObjectContained(datafileName, widgetName);
    }

    public String[] OpenedWordDocuments(ref Int32 len)
    {
        List<String> docs = new List<String>();

        try
        {
            // Only attaches to a Word that is already running. When none is running, the catch
            // returns an empty array with len 0.
            wordApp = (Application)Marshal.GetActiveObject("Word.Application");
            // len comes from Count before the names are collected. For example, two open documents
            // give len 2 and an array of their two full paths.
            len = wordApp.Application.Documents.Count;

            foreach (Document document in wordApp.Documents)
            {
                docs.Add(document.FullName);
            }
        }
        catch
        {
            len = 0;
        }
        return docs.ToArray();
    }

    public void SelectDsObject(string datafile, string name)
    {
        SetWordApp();
        utilities?.SelectDsObject(datafile, name);
    }

    public void Test(string datafile, string name)
    {
        utilities?.ShowMessage(datafile + Environment.NewLine + name);
    }

    public void UnlinkDocument()
    {
        SetWordApp();
        utilities?.UnlinkDocument();
    }

    public void UpdateSingleWidget(string datafileName,
                                   string widgetName,
                                   string imageFilepath, 
                                   string controlXml)
    {
        utilities?.UpdateSelectedWidget(datafileName, widgetName, imageFilepath, controlXml);
    }

    /// <summary>
    /// Reports whether the current process runs as 64-bit. Any failure is shown as a message and
    /// reported as false.
    /// </summary>
    public bool Is64BitProcess()
    {
        try
        {
            return Environment.Is64BitProcess;
        }
        catch (Exception e)
        {
            Utils.ShowCallStackErrorMessage(e.Message);
            return false;
        }
    }
}
