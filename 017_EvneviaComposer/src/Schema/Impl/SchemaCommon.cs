using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Schema;

using Evnevia.UI.Controls.MessageControls;
using MessageBoxComponent;

using log4net;

namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// SchemaCommon serves as a central component for common tasks for its 
	/// twin (_Impl) namespace assembly 
	/// </summary>
	public class SchemaCommon
	{
		#region Public Static Methods ...

        /// <summary>
        /// Shared by every compile in the process; SchemaCompileAndCollection2 clears it at the
        /// start of each run, so it only holds the messages from the latest validation.
        /// </summary>
        private static ResultMessageCollection validationExceptionCollection;

        /// <summary>
        /// Load the global Schema validation exception collection with messages.
        /// </summary>
        /// <param name="MessageList"></param>
        /// <param name="collection"></param>
        public static void LogMessageResultList(ResultMessageList MessageList, ResultMessageCollection collection, bool log)
        {
            // The list gets every message, even when logging is off; the log flag only controls
            // the log4net output below.
            MessageList.LoadError(collection);
            if (log)
            {
                foreach (ResultMessage message in collection)
                {
                    if (message.ResultObject != null)
                    {
                        // Only an exact Exception or a direct subclass passes this test. A
                        // deeper-derived exception falls through to the last branch and is logged
                        // through its ToString text.
                        if (message.ResultObject.GetType() == typeof(Exception) || message.ResultObject.GetType().BaseType == typeof(Exception))
                            Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog,
                                Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage((Exception)message.ResultObject),
                                message.ResultSource + " : " + message.ResultDescription);
                        else if (message.ResultObject.GetType() == typeof(ValidationEventArgs) || message.ResultObject.GetType().BaseType == typeof(ValidationEventArgs))
                            Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog,
                                Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(((ValidationEventArgs)message.ResultObject).Exception),
                                message.ResultSource + " : " + message.ResultDescription);
                        else
                            Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog,
                                new Exception(message.ResultObject.ToString()),
                                message.ResultSource + " : " + message.ResultDescription);

                    }
                }
            }
        }


        /// <summary>
        /// Created lazily on first access; this getter never returns null.
        /// </summary>
        public static ResultMessageCollection ValidationExceptionCollection
		{
			get
			{
				if (validationExceptionCollection == null)
				{
					validationExceptionCollection = new ResultMessageCollection();
					return validationExceptionCollection;
				}
				else
					return validationExceptionCollection;				
			}		
		}

        /// <summary>
        /// Two messages are always added, the Start and Finish markers. Any count above 2 means the
        /// handler collected at least one warning or error. Warnings also make the result false.
        /// </summary>
        public static bool SchemaCompileAndCollection2(XmlSchema schema)
        {
            ResultMessageCollection collection = ValidationExceptionCollection;
            collection.Clear();    // clear past Validation messages
            collection.Add(null, "Schema Validation Process", "Start.");
            // The collecting handler receives the warnings and errors, so Compile reports them
            // through the handler and does not throw them.
            schema.Compile(getValidationEventHandlerCollectException());
            collection.Add(null, "Schema Validation Process", "Finish.");

            if (collection.Count > 2)
                return false;
            else
                return true;
        }

        private static log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        public static bool SchemaTryCompile(ref XmlSchema schema)
        {
            return SchemaTryCompile(ref schema, true);
        }

        /// <summary>
        /// Writes the schema to a unique .xsd file in a fresh temp subfolder and copies the
        /// imported and included XSDs next to it. The process current directory is then switched
        /// there so relative schemaLocation references resolve, and the file is read back and
        /// compiled. With success, schema is replaced by the reloaded object: the compiled one, or
        /// a fresh uncompiled read when getCompiledSchema is false. With failure, schema is left as
        /// it was, or as the deep copy when copySchemaToCompile is set. A null schema returns true
        /// and nothing is touched.
        /// </summary>
        public static bool CompileXsdSchema(ref XmlSchema schema, bool getCompiledSchema, bool copySchemaToCompile, bool useCompileEventHandler)
        {
            bool success = true;

            string tmpFileName = string.Empty;
            //00 Keep the current folder and change to working folder later.
            string currentDirectory = Directory.GetCurrentDirectory();
            
            // The current directory is process-wide. It stays switched to the temp folder until
            // the reset below, which also runs when an exception is thrown before that point.
            if (schema != null)
            {
                //01 Deep copy if it is on demand.
                if (copySchemaToCompile)
                    schema = ComposerHelper.DeepCopySchema(schema);

                //02 Copy all XSDs
                // 02.01 - Create temp folder
                string strTempFolder = Common.DirectoryHelper.DirectoryTool.CreateUniqueSubfolder(Common.SystemHelper.SystemTool.GetEnvVariable("TEMP"), string.Empty).FullName;

                //02.02 Copy the tester schema to current folder.
                tmpFileName = Common.FileHelper.FileTool.GetUniqueFileName(strTempFolder, string.Empty, "xsd");

                //02.03 set the WORK folder
                Directory.SetCurrentDirectory(strTempFolder);
                try
                {
                
                //02.04 Copy all related XSDs by Imports or Includes elements.
                ArrayList xsdCopyList = new ArrayList();
				
				// Imports and includes come from the static ComposerConstant tables, not from the
				// schema being compiled, so those tables must be filled before this is called.
				if (ComposerConstant.newImports != null && ComposerConstant.newImports.Count > 0)
				{
					foreach (string item in ComposerConstant.newImports.Values)
					{
						xsdCopyList.Add(item);
					}
				}

				if (ComposerConstant.newIncludes != null && ComposerConstant.newIncludes.Count > 0)
				{
					foreach (string item in ComposerConstant.newIncludes.Values)
					{
						xsdCopyList.Add(item);
					}
				}

                if (xsdCopyList.Count > 0)
                {
                    foreach (string xsdCopy in xsdCopyList)
                        ComposerHelper.SaveIncludedXsd(xsdCopy, strTempFolder);
                }

                // Written and read back so that Compile works on an object loaded from disk in the
                // temp folder, where the copied XSDs can be found.
                FileStream fstream = new FileStream(tmpFileName, FileMode.Create);
                schema.Write(fstream);
                fstream.Close();
                fstream = null;

                fstream = new FileStream(tmpFileName, FileMode.Open);
                XmlSchema testSchema = XmlSchema.Read(fstream, null);

                if (useCompileEventHandler)
                    // exceptions are collected by the global collection
                    success = SchemaCommon.SchemaCompileAndCollection2(testSchema);
                else
                {
                    try
                    {
                        // With a null handler, Compile throws on errors and the catch turns that
                        // into false. Warnings do not throw, so they do not fail this path.
                        testSchema.Compile(null);
                    }
                    catch
                    {
                        success = false;
                    }
                }

                if (!getCompiledSchema)
                {
                    // Rewinds the still-open stream to read an uncompiled copy of the same file.
                    // This must happen before the stream is closed and the file deleted below.
                    fstream.Position = 0;
                    testSchema = XmlSchema.Read(fstream, null);
                }

                fstream.Close();
				
				
				// The temp file is removed before the included copies and the folder, while the
				// current directory still points at the temp folder.
				File.Delete(tmpFileName);

				if (success)
				{
                    schema = testSchema;
				}

                //03 Reset Work Folder
				if (xsdCopyList.Count > 0)
				{
					// Each copy is found by file name alone inside the temp folder. Two includes
					// with the same file name from different folders map to the same path.
					foreach (string xsdCopy in xsdCopyList)
					{
                        string full_path = Common.FileHelper.FileTool.FilePath(strTempFolder, Common.FileHelper.FileTool.ExtractFileNameFromPathFile(xsdCopy));
                        if (File.Exists(full_path))
                        {
                            try
                            {
                                ComposerHelper.DeleteIncludedXsd(full_path);
                            }
                            catch
                            { }
                        }
                    }
				}

                }
                finally
                {
                // Restored before the folder is deleted; a process cannot delete a directory that
                // is its current working directory.
                Directory.SetCurrentDirectory(currentDirectory);
                }

                // clean up
                if (Directory.Exists(strTempFolder))
                {
                    try
                    {
                        Directory.Delete(strTempFolder, true);
                    }
                    catch
                    { }
                }
            }

            return success;                                
        }

        /// <summary>
        /// Compiles the original object without a deep copy and without collecting messages.
        /// Success means only that Compile did not throw.
        /// </summary>
        public static bool SchemaTryCompile(ref XmlSchema schema, bool getCompiledSchema)
        {
            return CompileXsdSchema(ref schema, getCompiledSchema, false, false);
        }

        /// <summary>
        /// Defaults getCompiledSchema to true, so a successful compile replaces the caller's schema
        /// with the compiled reloaded object.
        /// </summary>
        public static bool SchemaCompileAndCollection(ref XmlSchema schema, bool deepCopyFlag)
		{
            return SchemaCompileAndCollection(ref schema, deepCopyFlag, true);
        }

        public static bool SchemaCompileAndCollection(ref XmlSchema schema, bool deepCopyFlag, bool getCompiledSchema)
        {
            return CompileXsdSchema(ref schema, getCompiledSchema, deepCopyFlag, true);
        }

        /// <summary>
        /// The argument is passed by value and deep-copied, so the caller's schema object is never
        /// replaced or changed. Only the bool and the global collection report the outcome.
        /// </summary>
        public static bool SchemaCompileAndCollection(XmlSchema schema)
		{
            return SchemaCompileAndCollection(ref schema, true);
		}
        
        #endregion ... Public Static Methods;

		#region Static Common Validation Event Handlers

		private static ValidationEventHandler getValidationEventHandlerCollectException()
		{
			return new ValidationEventHandler(ValidationCollectException);
		}
		
		private static void ValidationCollectException(object sender, ValidationEventArgs args) 
		{
            // Exceptions that IsEvneviaSpecialXmlHandleException accepts are dropped at both
            // severities. They neither appear in the collection nor affect the count check.
            if (args.Severity == XmlSeverityType.Warning && 
                !MineNor.CommonEvneviaXsdXmlValidator.IsEvneviaSpecialXmlHandleException(args.Exception))
				ValidationExceptionCollection.Add(args, "Warning", args.Message);
            
            if (args.Severity == XmlSeverityType.Error &&
                !MineNor.CommonEvneviaXsdXmlValidator.IsEvneviaSpecialXmlHandleException(args.Exception))
				ValidationExceptionCollection.Add(args, "Error", args.Message);            

        }

		#endregion Static Common Validation Event Handlers

        #region Public Static Member Methods

        /// <summary>
        /// Get Description from a given schema element
        /// </summary>
        /// <param name="element">a XmlSchemaAnnotated element</param>
        /// <returns>Description or empty string</returns>
        public static string GetDescription(XmlSchemaAnnotated element)
        {
            System.Text.StringBuilder desc = new System.Text.StringBuilder();

            try
            {
                if (element.Annotation != null)
                {
                    // Only the first documentation item is read; the break below skips any later
                    // ones.
                    for (int i = 0; i < element.Annotation.Items.Count; i++)
                    {
                        if (element.Annotation.Items[i] is XmlSchemaDocumentation)
                        {
                            XmlSchemaDocumentation doc = (XmlSchemaDocumentation)element.Annotation.Items[i];
                            // The Markup nodes are joined with no separator after trimming each,
                            // so text split across several nodes loses the spaces at the joins.
                            for (int j = 0; ((doc.Markup != null) && (j < doc.Markup.Length)); j++)
                                desc.Append(doc.Markup[j].InnerText.Trim());
                            break;
                        }
                    }
                }
            }
            // Catch all here because there may be various XML errors!
            catch (Exception)
            {
            }
            return desc.ToString();
        }

        /// <summary>
        /// Set Description to a given schema element
        /// </summary>
        /// <remarks>Schema element's Description is kept in 
        /// element.Annotation.Items[0], an XmlSchemaDocumentation object, 
        /// with Markup property, a XmlNode array. We only want the first 
        /// node listed in this array. So, to set its value we need to create 
        /// new XmlNode with the new Description value and assign it to its 
        /// first node, and finally assign this array to the schema element's 
        /// Markup property.
        /// 
        /// To get the Description for a given element, we only want the first 
        /// node's InnerText property.
        /// 
        /// If Annotation or Items[0] just does not exist, we will create one 
        /// with the new Description value.
        ///</remarks>
        /// <param name="element">a XmlSchemaAnnotated element</param>
        /// <param name="value">new Description value</param>
        public static void SetDescription(XmlSchemaAnnotated element, string value)
        {
            // The first documentation item has its whole Markup replaced by one text node, so any
            // child elements inside it are lost. When none exists, a new one is appended after any
            // appinfo items, not put at Items[0].
            bool bSet = false;

            if (element.Annotation == null)
                element.Annotation = new XmlSchemaAnnotation();

            for (int i = 0; i < element.Annotation.Items.Count; i++)
            {
                if (element.Annotation.Items[i] is XmlSchemaDocumentation)
                {
                    XmlSchemaDocumentation doc = 
                        (XmlSchemaDocumentation)element.Annotation.Items[i];
                    // A throwaway XmlDocument is used only as a node factory; the text node keeps
                    // it as its owner.
                    XmlDocument xd = new XmlDocument();
                    XmlNode[] nodes = new XmlNode[] { xd.CreateTextNode(value) };
                    doc.Markup = nodes;
                    bSet = true;
                    break;
                }
            }

            if (!bSet)
            {
                XmlSchemaDocumentation doc = new XmlSchemaDocumentation();
                XmlDocument xd = new XmlDocument();
                XmlNode[] nodes = new XmlNode[] { xd.CreateTextNode(value) };
                doc.Markup = nodes;
                element.Annotation.Items.Add(doc);
            }
        }

        #endregion Public Static Member Methods

        #region Static Common Validation Event Handlers

        public static ValidationEventHandler getValidationEventHandler()
        {
            return new ValidationEventHandler(ValidationCallbackOne);
        }

        public static void ValidationCallbackOne(object sender, ValidationEventArgs args)
        {
            // Shows a modal box for every warning and error, so a schema with many problems opens
            // one dialog per message.
            MsgBox.Show(args.Message, DialogType.Error, "Error", false, MessageBoxButtons.OK);
        }

        public static ValidationEventHandler getValidationEventHandlerDoNothing()
        {
            return new ValidationEventHandler(ValidationDoNothing);
        }

        public static void ValidationDoNothing(object sender, ValidationEventArgs args)
        {
        }

        #endregion Static Common Validation Event Handlers    

        #region For Backward Compatibility

        public static bool Schema_Compile(XmlSchema schema)
        {
            return SchemaCommon.SchemaTryCompile(ref schema);
        }

        #endregion For Backward Compatibility
    }
}
