/*
 * Drives the Acrobat COM automation objects to move XFA form data between a PDF file and an XML
 * file. ExportData opens the PDF and calls ExportXFAData through the form's JavaScript object to
 * write the XML, then can have CodeBase64 turn embedded images into files. ImportDataAndSaveAs
 * first has CodeBase64 inline image files into the XML, then calls ImportXFAData and saves the
 * filled form under a new name. Both methods first end Acrobat processes not started by this
 * process, and run a window watcher while the document is open whose HasMessagePrompted flag
 * shapes the result. Cleanup closes and releases each COM object in its own try block, and after
 * an exception it also ends Acrobat child processes of the current process.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;


namespace PDFLib
{

    /// <summary>
    /// Outcome of an import or export. ProceededWithPDFMessagePrompt means the operation completed,
    /// but the watcher's HasMessagePrompted flag was set while the document was open.
    /// </summary>
    public enum PDFImportExportXmlResult
    {
        Success,
        ProceededWithPDFMessagePrompt,
        Failure
    }

    public class PDFLibHelper
    {


        /// <summary>
        /// Window titles handed to the watcher, together with ChildFormOnly, by both the export and
        /// the import.
        /// </summary>
        string[] AcrobatPromptMessageFormTitleList = new string[]
			{
				"Adobe Acrobat",
				   "Warning: JavaScript Window -",
				   "警告：JavaScript 視窗 -",
				   "警告：JavaScript 视窗 -"
			};


        /// <summary>
        /// Process names compared, ignoring case, by KillAllAcrobatInTaskProcess. They are also
        /// passed to the child-process cleanup after an error.
        /// </summary>
        string[] AcrobatProcessNameList = new string[]
			  {
				  "Adobelm_Cleanup.0001",
				  "Acrobat"
			  };


        #region "Check if Adobe Acrobat exist"

        /// <summary>
        /// Check if Adobe Acrobat exist
        /// </summary>
        /// <returns></returns>
        public static bool IsAcrobatExist()
        {

          


            bool blnResult = false;

            // All three COM class registrations are required. If any one is missing the method
            // returns false, and both public methods then throw before creating any COM objects.
            if (Common.SystemHelper.RegistryTool.IsDllObjectExist("AcroExch.App") == true &&
                Common.SystemHelper.RegistryTool.IsDllObjectExist("AcroExch.PDDoc") == true &&
                 Common.SystemHelper.RegistryTool.IsDllObjectExist("AcroExch.AVDoc") == true)
                blnResult = true;

            return blnResult;
        }

        #endregion
        /// <summary>
        /// Export embeded XML in Adobe PDF file
        /// </summary>
        /// <param name="sPdfFile">PDF file to be extracted</param>
        /// <param name="sDataFile">XML data file to be returned</param>
        /// <param name="bGetXmlOnly"></param>
        /// <param name="attachmentDir"></param>
        /// <returns></returns>
        public PDFImportExportXmlResult ExportData(string sPdfFile, string sDataFile, bool bGetXmlOnly, string attachmentDir)
        {


            // The COM references start as null so the outer finally can tell which of them were
            // created and need closing and releasing.
            Interop.Acrobat.AcroAVDoc AcroAVDoc1 = null;
            Interop.Acrobat.AcroApp AcroApp1 = null;
            Interop.Acrobat.AcroPDDoc AcroPDDoc1 = null;
            object AcroFormDoc = null;

            // Starts as Failure and moves to Success or ProceededWithPDFMessagePrompt only after
            // ExportXFAData returns without throwing.
            PDFImportExportXmlResult blnResult = PDFImportExportXmlResult.Failure;
            KillWindowFormHelper.KillWinFormByName KillPDFPromptWindowForm = null;
            bool blnErr = false;

            try
            {

                if (IsAcrobatExist() == true)
                {

                    // Clears leftover Acrobat processes before new automation objects are created.
                    // Processes whose parent is this process are left running.
                    KillAllAcrobatInTaskProcess();


                    // AcroApp1 takes no part in the export itself. The outer finally uses it to
                    // close all documents and exit the application.
                    AcroApp1 = new Interop.Acrobat.AcroAppClass();
                    AcroPDDoc1 = new Interop.Acrobat.AcroPDDocClass();
                    AcroAVDoc1 = new Interop.Acrobat.AcroAVDocClass();
                    // The watcher starts before the PDF is opened, so prompts raised while
                    // opening, exporting or closing can set HasMessagePrompted.
                    KillPDFPromptWindowForm = new KillWindowFormHelper.KillWinFormByName(AcrobatPromptMessageFormTitleList, KillWindowFormHelper.KillFormType.ChildFormOnly);//Start checking PDF prompt message box when export data
                    KillPDFPromptWindowForm.ProceedKillForm();



                    // A false return from Open becomes the IOException in the else branch. That
                    // skips image decoding and triggers the error cleanup in the outer finally.
                    if (AcroPDDoc1.Open(sPdfFile))
                    {

                        // The flag set here is cleared again after the document is closed in the
                        // inner finally.
                        AcroPDDoc1.SetFlags(256);
                        // The document view opened here is the one that both the inner and the
                        // outer finally blocks close.
                        AcroAVDoc1 = (Interop.Acrobat.AcroAVDoc)AcroPDDoc1.OpenAVDoc(string.Empty);
                        // GetJSObject returns the form's JavaScript object, whose methods are
                        // reached only through late binding.
                        AcroFormDoc = AcroPDDoc1.GetJSObject();
                        try
                        {
                            object[] exportArgs = new object[] { sDataFile, false };
                            bool[] exportCopyBack = new bool[] { true, false };
                            // ExportXFAData is called by name with the target XML path and false.
                            // exportCopyBack marks the first argument for copy-back; if it is
                            // still set afterwards, the returned path replaces sDataFile, so
                            // DecodeImageFile reads the file that was actually written.
                            NewLateBinding.LateCall(AcroFormDoc, null, "ExportXFAData", exportArgs, null, null, exportCopyBack, true);
                            if (exportCopyBack[0])
                                sDataFile = Conversions.ToString(exportArgs[0]);
                            if (KillPDFPromptWindowForm.HasMessagePrompted == true)
                                blnResult = PDFImportExportXmlResult.ProceededWithPDFMessagePrompt;
                            else
                            {
                                blnResult = PDFImportExportXmlResult.Success;
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                        finally
                        {
                            // Any exception from the export is swallowed by the empty catch above,
                            // which leaves blnResult as Failure. The view and the document are
                            // then closed, each in its own try, so one failing close does not skip
                            // the rest.
                            try
                            {

                                AcroAVDoc1.Close(1);

                            }
                            catch (Exception ex)
                            {
                            }

                            try
                            {

                                AcroPDDoc1.Close();
                                AcroPDDoc1.ClearFlags(256);

                            }
                            catch (Exception ex)
                            {
                            }

                            try
                            {

                                // The watcher is stopped only after the document is closed, so
                                // prompts raised by Close still count. The result is then
                                // recomputed from HasMessagePrompted, but a Failure is never
                                // upgraded.
                                KillPDFPromptWindowForm.StopProcess();
                                if (blnResult != PDFImportExportXmlResult.Failure)
                                {
                                    if (KillPDFPromptWindowForm.HasMessagePrompted == true)
                                        blnResult = PDFImportExportXmlResult.ProceededWithPDFMessagePrompt;
                                    else
                                        blnResult = PDFImportExportXmlResult.Success;
                                }


                            }
                            catch (Exception ex)
                            {
                            }


                        }


                    }
                    else
                        throw new IOException(string.Format("Cannot open file {0}", sPdfFile));

                    // When bGetXmlOnly is false and the export did not fail, embedded images are
                    // written under attachmentDir and their nodes are rewritten to paths. A false
                    // return from DecodeImageFile turns the result into Failure, while an
                    // exception from it propagates to the outer catch.
                    if (!bGetXmlOnly)
                    {
                        if (blnResult != PDFImportExportXmlResult.Failure)
                        {
                            CodeBase64 Code64 = new CodeBase64();
                            bool evaluateResult = Code64.DecodeImageFile(sPdfFile, sDataFile, attachmentDir);
                            Code64 = null;
                            if (!evaluateResult)
                                blnResult = PDFImportExportXmlResult.Failure;
                        }
                    }

                }
                else
                {
                    // Reached when IsAcrobatExist is false. The outer catch still runs, so blnErr
                    // is set before the exception is rethrown.
                    throw new System.NullReferenceException("Adobe Acrobat not found in this machine!  The machine MUST INSTALL the Adobe Acrobat before invoking this function!");
                }

            }
            catch (Exception ex)
            {
                // blnErr is the only way the finally block can tell an exceptional exit from a
                // normal return, since blnResult can be Failure in both cases.
                blnErr = true;
                throw;
            }
            finally
            {
                // Close is called again even though the inner finally already closed the view.
                // Each close and release sits in its own try, so an error there never replaces the
                // exception being rethrown, and later objects are still released.
                try
                {
                    if (AcroAVDoc1 != null)
                        AcroAVDoc1.Close(1);
                }
                catch (Exception ex)
                { }
                finally
                {
                    try
                    {
                        if (AcroAVDoc1 != null)
                            Marshal.ReleaseComObject(AcroAVDoc1);
                    }
                    catch (Exception ex)
                    { }
                    AcroAVDoc1 = null; ;
                }
                try
                {
                    if (AcroPDDoc1 != null)
                        AcroPDDoc1.Close();
                }
                catch (Exception ex)
                { }
                finally
                {
                    try
                    {
                        if (AcroPDDoc1 != null)
                            Marshal.ReleaseComObject(AcroPDDoc1);
                    }
                    catch (Exception ex)
                    { }
                    AcroPDDoc1 = null;
                }
                // The application object is asked to close all documents and exit before its COM
                // reference is released.
                try
                {
                    if (AcroApp1 != null)
                    {
                        ((Interop.Acrobat.CAcroApp)AcroApp1).CloseAllDocs();
                        ((Interop.Acrobat.CAcroApp)AcroApp1).Exit();
                    }
                }
                catch (Exception ex)
                { }
                finally
                {
                    try
                    {
                        if (AcroApp1 != null)
                            Marshal.ReleaseComObject(AcroApp1);
                    }
                    catch (Exception ex)
                    { }
                    AcroApp1 = null;
                }
                try
                {
                    // Disposing the watcher ends its monitoring even when StopProcess was never
                    // reached, for example when Open returned false.
                    if (KillPDFPromptWindowForm != null)
                        KillPDFPromptWindowForm.Dispose();
                }
                catch (Exception ex)
                { }
                finally
                {
                    KillPDFPromptWindowForm = null;
                }

                // Only after an exception, Acrobat processes started as children of this process
                // are ended. These are the processes that KillAllAcrobatInTaskProcess leaves
                // running.
                if (blnErr)
                {
                    try
                    {
                        Common.SystemHelper.ProcessTerminateTool.KillAllChildProcessesByName(System.Diagnostics.Process.GetCurrentProcess().Id, AcrobatProcessNameList);
                    }
                    catch (Exception ex)
                    { }
                }
            }

            return blnResult;

        }

        /// <summary>
        /// Import XML data into Adobe PDF file and save it as a new PDF file
        /// </summary>
        /// <param name="sPdfFile">PDF file to be filled</param>
        /// <param name="sDataFile">XML data file to be imported</param>
        /// <param name="sSavePdfFile">PDF file to be saved</param>
        /// <returns></returns>
        public PDFImportExportXmlResult ImportDataAndSaveAs(string sPdfFile, string sDataFile, string sSavePdfFile)
        {


            Interop.Acrobat.AcroAVDoc AcroAVDoc1 = null;
            Interop.Acrobat.AcroApp AcroApp1 = null;
            Interop.Acrobat.AcroPDDoc AcroPDDoc1 = null;
            object AcroFormDoc = null;

            PDFImportExportXmlResult blnResult = PDFImportExportXmlResult.Failure;

            KillWindowFormHelper.KillWinFormByName KillPDFPromptWindowForm = null;
            bool blnErr = false;

            try
            {
                if (IsAcrobatExist() == true)
                {

                    // Stray processes are cleared before the data file is touched.
                    KillAllAcrobatInTaskProcess();

                    // Before Acrobat is involved, image paths in sDataFile are replaced with
                    // base64 text and the file is saved in place. The XML the caller passed is
                    // therefore changed even if the import later fails.
                    CodeBase64 Code64 = new CodeBase64();
                    bool blnParsePassed = Code64.EncodeImageFile(sPdfFile, sDataFile, sSavePdfFile);
                    Code64 = null;
                   

                    // This early return still runs the outer finally, where all COM references and
                    // the watcher are still null, so only the null checks execute.
                    if (blnParsePassed == false)
                    {
                        blnResult = PDFImportExportXmlResult.Failure;
                        return blnResult;
                    }

                    AcroApp1 = new Interop.Acrobat.AcroAppClass();
                    AcroPDDoc1 = new Interop.Acrobat.AcroPDDocClass();
                    AcroAVDoc1 = new Interop.Acrobat.AcroAVDocClass();

                    // As in ExportData, the watcher starts before Open and runs until the inner
                    // finally stops it.
                    KillPDFPromptWindowForm = new KillWindowFormHelper.KillWinFormByName(AcrobatPromptMessageFormTitleList, KillWindowFormHelper.KillFormType.ChildFormOnly);//Start checking PDF prompt message box when import data
                    KillPDFPromptWindowForm.ProceedKillForm();

                 
                    if (AcroPDDoc1.Open(sPdfFile))
                    {

                        AcroPDDoc1.SetFlags(256);
                        AcroAVDoc1 = (Interop.Acrobat.AcroAVDoc)AcroPDDoc1.OpenAVDoc(string.Empty);

                        AcroFormDoc = AcroPDDoc1.GetJSObject();

                        try
                        {
                            object[] importArgs = new object[] { sDataFile };
                            bool[] importCopyBack = new bool[] { true };
                            // ImportXFAData is late-bound in the same way as the export call, with
                            // its single argument marked for copy-back.
                            NewLateBinding.LateCall(AcroFormDoc, null, "ImportXFAData", importArgs, null, null, importCopyBack, true);
                            if (importCopyBack[0])
                                sDataFile = Conversions.ToString(importArgs[0]);
                           
                            // Only a successful save to sSavePdfFile counts. A false return from
                            // Save keeps the result at Failure.
                            if (AcroPDDoc1.Save(1, sSavePdfFile))
                            {
                               
                                if (KillPDFPromptWindowForm.HasMessagePrompted == true)
                                    blnResult = PDFImportExportXmlResult.ProceededWithPDFMessagePrompt;
                                else
                                {
                                    blnResult = PDFImportExportXmlResult.Success;
                                }
                            }
                            else
                                blnResult = PDFImportExportXmlResult.Failure;


                        }
                        catch (Exception ex)
                        {
                            
                        }
                        finally
                        {

                            // An exception from ImportXFAData or Save is swallowed by the empty
                            // catch above, so the method returns Failure instead of throwing.
                            // Cleanup then runs step by step, in the same order as in ExportData.
                            try
                            {

                                if (AcroFormDoc != null)
                                    AcroFormDoc = null;

                            }
                            catch (Exception ex)
                            {
                            }

                            try
                            {

                                AcroAVDoc1.Close(1);

                            }
                            catch (Exception ex)
                            {
                            }

                            try
                            {

                                AcroPDDoc1.Close();
                                AcroPDDoc1.ClearFlags(256);

                            }
                            catch (Exception ex)
                            {
                            }

                            try
                            {

                                // The watcher is stopped after Close, so prompts raised while
                                // closing are counted, and only a result other than Failure is
                                // recomputed.
                                KillPDFPromptWindowForm.StopProcess();
                                if (blnResult != PDFImportExportXmlResult.Failure)
                                {
                                    if (KillPDFPromptWindowForm.HasMessagePrompted == true)
                                        blnResult = PDFImportExportXmlResult.ProceededWithPDFMessagePrompt;
                                    else
                                        blnResult = PDFImportExportXmlResult.Success;
                                }

                            }
                            catch (Exception ex1)
                            {
                            }


                        }


                    }
                    else
                        throw new IOException(string.Format("Cannot open file {0}!", sPdfFile));

                }
                else
                {

                    // Reached when IsAcrobatExist is false. The outer catch sets blnErr before
                    // rethrowing.
                    throw new System.NullReferenceException("Adobe Acrobat not found in this machine!  The machine MUST INSTALL the Adobe Acrobat before invoking this function!");
                }

            }
            catch (Exception ex)
            {
                // Marks the exceptional exit, so the finally block also ends this process's
                // Acrobat child processes.
                blnErr = true;

                throw;
            }
            finally
            {
                // Mirrors the ExportData cleanup: the view, the document, the application and the
                // watcher are each closed or disposed and released in separate try blocks, then
                // set to null.
                try
                {
                    if (AcroAVDoc1 != null)
                        AcroAVDoc1.Close(1);
                }
                catch (Exception ex)
                { }
                finally
                {
                    try
                    {
                        if (AcroAVDoc1 != null)
                            Marshal.ReleaseComObject(AcroAVDoc1);
                    }
                    catch (Exception ex)
                    { }
                    AcroAVDoc1 = null;
                }
                try
                {
                    if (AcroPDDoc1 != null)
                        AcroPDDoc1.Close();
                }
                catch (Exception ex)
                { }
                finally
                {
                    try
                    {
                        if (AcroPDDoc1 != null)
                            Marshal.ReleaseComObject(AcroPDDoc1);
                    }
                    catch (Exception ex)
                    { }
                    AcroPDDoc1 = null;
                }
                try
                {
                    if (AcroApp1 != null)
                    {
                        ((Interop.Acrobat.CAcroApp)AcroApp1).CloseAllDocs();
                        ((Interop.Acrobat.CAcroApp)AcroApp1).Exit();
                    }
                }
                catch (Exception ex)
                { }
                finally
                {
                    try
                    {
                        if (AcroApp1 != null)
                            Marshal.ReleaseComObject(AcroApp1);
                    }
                    catch (Exception ex)
                    { }
                    AcroApp1 = null;
                }
                try
                {
                    if (KillPDFPromptWindowForm != null)
                        KillPDFPromptWindowForm.Dispose();
                }
                catch (Exception ex)
                { }
                finally
                {
                    KillPDFPromptWindowForm = null;
                }

                if (blnErr)
                {
                    try
                    {
                        Common.SystemHelper.ProcessTerminateTool.KillAllChildProcessesByName(System.Diagnostics.Process.GetCurrentProcess().Id, AcrobatProcessNameList);
                    }
                    catch (Exception ex)
                    { }
                }
            }


            // Failure here means the import or the save did not succeed. Exceptions that reach the
            // outer catch are rethrown and never get here.
            return blnResult;


        }




        /// <summary>
        /// Ends each running process whose trimmed name matches an entry of AcrobatProcessNameList,
        /// ignoring case, except those whose parent is the current process. For example, a process
        /// named Acrobat started by another program is killed, while one that this process launched
        /// is kept. Any exception, including one from Kill, silently ends the whole scan and leaves
        /// later matches running.
        /// </summary>
        private void KillAllAcrobatInTaskProcess()
        {


            try
            {
                int currentProcessId = System.Diagnostics.Process.GetCurrentProcess().Id;
                System.Diagnostics.Process[] pList = System.Diagnostics.Process.GetProcesses();
                if (pList != null && pList.Length > 0)
                {
                    foreach (System.Diagnostics.Process p in pList)
                    {
                        foreach (string sProcessName in AcrobatProcessNameList)
                        {
                            if (string.Compare(p.ProcessName.Trim(), sProcessName, true) == 0)
                            {
                                if (Common.SystemHelper.ProcessTerminateTool.GetParentProcessId(p.Id) != currentProcessId)
                                    p.Kill();
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {

            }
        }
    }
}
