/*
 * Static helpers for schema files: finding a file by pattern, reducing paths and URIs to bare file
 * names, and following an XSD's import and include links to list, copy or delete the linked files.
 * Each link is resolved by taking its last path segment and placing that name in the parent
 * schema's directory. The copy and delete walks recurse through linked schemas, each stopping at
 * files that are already present or already removed. It also generates unused numbered names and
 * deep-copies a schema by writing it to text and reading it back.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;

using Common.StringHelper;
using Common.FileHelper;
using Evnevia.AppSettingConfiguration;
using LanguageCaptionHelper;
using Common.DetermineValueHelper;
using Evnevia.Composer.Schema.Impl;
using Evnevia.Composer.Configuration;


namespace Evnevia.Composer
{
	/// <summary>
	/// Helper is a class that has functions which are used frequently
	/// </summary>
	public class ComposerHelper
	{
		/// <summary>
		/// basic constructor
		/// </summary>
		public ComposerHelper()
		{
		}

		/// <summary>
		/// Depth-first search with the result returned through fullFileName, which is an empty
		/// string when the path is missing or nothing matches. The current directory's first match
		/// in GetFiles order wins; only then are subdirectories searched in order, stopping at the
		/// first hit.
		/// </summary>
		public static void SearchFirstFile(ref string fullFileName, string searchPath, string searchFileName, bool RecurseDirs)
		{
			fullFileName = string.Empty;
			if(Directory.Exists(searchPath))
			{
				DirectoryInfo searchDirectory = new DirectoryInfo(searchPath);
				FileInfo[] searchFiles= searchDirectory.GetFiles(searchFileName);
				if(searchFiles.Length>0)
				{
					fullFileName = searchFiles[0].FullName;
					return;
				}
				else
				{				
					if(RecurseDirs)
					{
						string[] recourseDirectories = Directory.GetDirectories(searchPath);
						foreach(string recourseDirectory in recourseDirectories)
						{
							SearchFirstFile(ref fullFileName, recourseDirectory, searchFileName, RecurseDirs);
							if (fullFileName.Length > 0)
							{
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// "./cct.xsd" becomes "cct.xsd"; "C:\s\a.xsd" becomes "a.xsd" through Path.GetFileName.
		/// </summary>
		public static string GetFileName(string fileName)
		{
			string file = fileName;
			if(fileName.StartsWith(ComposerConstant.CURRENT_PATH_PREFIX))
			{
				file = fileName.Substring(ComposerConstant.CURRENT_PATH_PREFIX.Length);
			}
			else
			{
				file = Path.GetFileName(fileName);
			}
			
			return file;
		}

		public static string GetFileNameFromURI(string link)
		{
			string file = link;
			if (!CheckNullEmptyString.IsNullEmptyString(link))
			{				
                if (link.IndexOf("/") >= 0)
                {
                    char[] separator = new char[] { '/' };
                    string[] parts = link.Split(separator);
                    if (parts != null && parts.Length > 0)
                    {
                        file = parts[parts.Length - 1];
                    }
                }
                else if (link.IndexOf("\\") >= 0)
                {
                    char[] separator = new char[] { '\\' };
                    string[] parts = link.Split(separator);
                    if (parts != null && parts.Length > 0)
                    {
                        file = parts[parts.Length - 1];
                    }
                }
			}
			
			return file;
		}

		/// <summary>
		/// "C:\s\a.xsd" becomes "./a.xsd".
		/// </summary>
		public static string GetFileNameWithPrefix(string fileName)
		{
			string file = GetFileName(fileName);
			return ComposerConstant.CURRENT_PATH_PREFIX + file;
		}

		/// <summary>
		/// Both tables are created if null and always cleared, even when the file is missing. Only
		/// the schema's direct links are examined, without recursion. Keys are the SchemaLocation
		/// text as written and values are the resolved paths. Only links whose resolved file exists
		/// are recorded, and a repeated location is kept once.
		/// </summary>
		public static void GetAllIncludedXsdInfo(string xsdFile, ref Hashtable importHt, ref Hashtable includeHt)
		{
			if (importHt == null)
			{
				importHt = new Hashtable(255);
			}
			importHt.Clear();

			if (includeHt == null)
			{
				includeHt = new Hashtable(255);
			}
			includeHt.Clear();
			
			if (CheckNullEmptyString.IsNullEmptyString(xsdFile) || !File.Exists(xsdFile))
			{
				return;
			}
			
			string xsdFilePath = Path.GetDirectoryName(xsdFile);
			
			FileStream stream = new FileStream(xsdFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			// Read without a validation handler, so schema errors surface as exceptions.
			XmlSchema schema = XmlSchema.Read(stream, null);
			stream.Close();
			stream = null;
			
			for (int i = 0; i < schema.Includes.Count; i++)
			{
				string linkFileName = string.Empty;
				if (schema.Includes[i] is XmlSchemaImport)
				{
					XmlSchemaImport import = schema.Includes[i] as XmlSchemaImport;
					linkFileName = import.SchemaLocation ?? string.Empty;
					if (linkFileName.StartsWith(ComposerConstant.CURRENT_PATH_PREFIX) || linkFileName.IndexOf(ComposerConstant.DRIVER_PREFIX) < 0)
					{
						linkFileName = FileTool.FilePath(xsdFilePath, GetFileNameFromURI(linkFileName));
						if (File.Exists(linkFileName) && !importHt.Contains(import.SchemaLocation.ToString()))
						{
							importHt.Add(import.SchemaLocation.ToString(), linkFileName);	
						}
					}
				}
				else if (schema.Includes[i] is XmlSchemaInclude)
				{
					XmlSchemaInclude include = schema.Includes[i] as XmlSchemaInclude;
					linkFileName = include.SchemaLocation.ToString();
					if (linkFileName.StartsWith(ComposerConstant.CURRENT_PATH_PREFIX) || linkFileName.IndexOf(ComposerConstant.DRIVER_PREFIX) < 0)
					{		
						linkFileName = FileTool.FilePath(xsdFilePath, GetFileNameFromURI(linkFileName));
						if (File.Exists(linkFileName) && !includeHt.Contains(include.SchemaLocation.ToString()))
						{
							includeHt.Add(include.SchemaLocation.ToString(), linkFileName);
						}	
					}
				}											
			}
		}

		/// <summary>
		/// Nothing is done when the target directory equals the source's directory, compared
		/// case-insensitively. Unlike GetAllIncludedXsdInfo, links here are not filtered by ":/";
		/// every non-empty location is reduced to its file name in the source directory.
		/// </summary>
		public static void SaveIncludedXsd(string sourceFileName, string targetDirectory)
		{
			if (targetDirectory.ToLower().Equals(Path.GetDirectoryName(sourceFileName).ToLower()))
			{
				return;
			}

			string linkFileName = string.Empty;
			string XsdFilePath = Path.GetDirectoryName(sourceFileName);
			string newFileName = Path.Combine(targetDirectory, Path.GetFileName(sourceFileName));
			
			if (File.Exists(sourceFileName))
			{
				FileStream stream = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				XmlSchema schema = XmlSchema.Read(stream, null);
				stream.Close();

				if (!File.Exists(newFileName))
				{
					// The existence check above means an existing target file is never
					// overwritten, despite the overwrite flag.
					File.Copy(sourceFileName, newFileName, true);
				}
				
				for (int i = 0; i < schema.Includes.Count; i++)
				{
					linkFileName = string.Empty;
					if (schema.Includes[i] is XmlSchemaImport)
					{
						XmlSchemaImport import = schema.Includes[i] as XmlSchemaImport;
						linkFileName = import.SchemaLocation ?? string.Empty;
					}
					else if (schema.Includes[i] is XmlSchemaInclude)
					{
						XmlSchemaInclude include = schema.Includes[i] as XmlSchemaInclude;
						linkFileName = include.SchemaLocation.ToString();
					}

					if (!CheckNullEmptyString.IsNullEmptyString(linkFileName))
					{		
						linkFileName = FileTool.FilePath(XsdFilePath, GetFileNameFromURI(linkFileName));
						// The parent is copied before its linked schemas; existing target files are
						// left untouched, which also stops cycles between schemas once they are
						// copied.
						if (!File.Exists(Path.Combine(targetDirectory, Path.GetFileName(linkFileName))))
						{
							SaveIncludedXsd(linkFileName, targetDirectory);
						}
					}					
				}

			}
		}

		/// <summary>
		/// Counts up from 1 and returns the first prefix+number that is in the table neither bare
		/// nor with "./". For example, prefix "q" with keys "q1" and "./q2" returns "q3". A null
		/// prefix becomes empty and the prefix is trimmed.
		/// </summary>
		public static string GetSequenceName(Hashtable hash, string prefix)
		{
			int i = 1;
			string name = string.Empty;

			bool success = false;
			if (CheckNullEmptyString.IsNullString(prefix))
			{
				prefix = string.Empty;
			}

			while (!success)
			{						
				name = prefix.Trim() + i.ToString().Trim();					
				if (!hash.Contains(name) && !hash.Contains(ComposerConstant.CURRENT_PATH_PREFIX + name))
				{
					success = true;
					break;
				}
				i = i + 1;
			}
			return name;
		}

		/// <summary>
		/// Serializes the schema to a string, reads it back as a new object and compiles it through
		/// SchemaCommon.Schema_Compile. On any failure it shows a localized warning, falling back
		/// to the English text when message "W-2544" has no caption, and then rethrows.
		/// </summary>
		public static XmlSchema DeepCopySchema(XmlSchema schema)
		{
			XmlSchema newSchema = null;
			try
			{
				StringBuilder schemaBuilder = new StringBuilder();
				StringWriter schemaWriter = new StringWriter(schemaBuilder);
				schema.Write(schemaWriter);
				schemaWriter.Close();

				StringReader schemaReader = new StringReader(schemaBuilder.ToString());
				newSchema = XmlSchema.Read(schemaReader, null);
				schemaReader.Close();
                SchemaCommon.Schema_Compile(newSchema);
			}
			catch (Exception e)
			{
                AppConfigSetting appSetting = AppConfigSetting.GetInstance();
				string errorMsg = "Access schema error, please try again!";
				if (appSetting != null)
				{
                    errorMsg = NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(appSetting.LanguageCaptionDataTable, appSetting.LanguageCode, appSetting.ApplicationName, "W-2544"), errorMsg);
				}
				MessageBoxComponent.MsgBox.Show(errorMsg, MessageBoxComponent.DialogType.Warning, "Warning", false, MessageBoxButtons.OK);

				throw e;
			}
			return newSchema;
		}

		/// <summary>
		/// Reads the schema's links, deletes the file, then for each link that resolves to an
		/// existing file in the same directory, recurses into that file and deletes it. Links are
		/// not filtered by ":/" here.
		/// </summary>
		public static void DeleteIncludedXsd(string xsdFile)
		{
			if (!CheckNullEmptyString.IsNullEmptyString(xsdFile))
			{
				if (File.Exists(xsdFile))
				{
					string xsdFilePath = FileTool.ExtractDirNameFromPathFile(xsdFile);
                    
					FileStream stream = new FileStream(xsdFile, FileMode.Open, FileAccess.Read, FileShare.Read);
					XmlSchema schema = XmlSchema.Read(stream, null);
					stream.Close();
					// Deleting before following the links means a link that leads back to this
					// file finds it gone, which ends a cycle.
					File.Delete(xsdFile);
				
					for (int i = 0; i < schema.Includes.Count; i++)
					{
						string linkFileName = string.Empty;
						if (schema.Includes[i] is XmlSchemaImport)
						{
							XmlSchemaImport import = schema.Includes[i] as XmlSchemaImport;
							linkFileName = import.SchemaLocation ?? string.Empty;
						}
						else if (schema.Includes[i] is XmlSchemaInclude)
						{
							XmlSchemaInclude include = schema.Includes[i] as XmlSchemaInclude;
							linkFileName = include.SchemaLocation.ToString();
						}
						if (!CheckNullEmptyString.IsNullEmptyString(linkFileName))
						{		
							linkFileName = FileTool.FilePath(xsdFilePath, GetFileNameFromURI(linkFileName));
							if (File.Exists(linkFileName))
							{
								DeleteIncludedXsd(linkFileName);
								File.Delete(linkFileName);
							}
						}					
					}

					// File.Delete raises no error when the file no longer exists, so deleting a
					// path a second time has no effect.
					File.Delete(xsdFile);
				}
			}
		}
	}
}
