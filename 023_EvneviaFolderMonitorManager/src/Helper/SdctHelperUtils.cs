/*
 * Maps an XML file to a local schema folder. It reads the schemaLocation value from the root
 * element and picks the configured namespace entry that appears in it. The file is loaded without
 * an XML resolver. Load errors are not caught here and reach the caller.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections;

using Common.LoggerHelper;
using Common.StringHelper;
using Common.ExceptionHelper;

using log4net;
using Evnevia.ValueObjects.SdctConfigurationVO;

namespace Evnevia.FolderMonitorManager.Helper
{
    public class SdctHelperUtils
	{
		#region Constructors and Destructor

		/// <summary>
		/// Private constructor, so the class is used only through its static methods.
		/// </summary>
		private SdctHelperUtils()
			: base()
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Returns an empty string if the file is missing, nsList is null or empty, or no schema
		/// location is found. When several namespaces appear in the location, matched
		/// case-insensitively, the longest one wins. For example, given "urn:a" and "urn:a:b", a
		/// location containing "urn:a:b" selects the folder for "urn:a:b". When two matches have
		/// equal length, the first one listed is kept.
		/// </summary>
		public static string GetXmlDataSchemaLocation(string xmlFile, ArrayList nsList)
		{
			string schemaLocation = string.Empty;
			if (!CheckNullEmptyString.IsNullEmptyString(xmlFile) && File.Exists(xmlFile) && nsList != null)
			{
				XmlDocument xDoc = new XmlDocument();
				// With no resolver, loading does not fetch external DTDs or entities referenced by
				// the file.
				xDoc.XmlResolver = null;
				xDoc.Load(xmlFile);
				string sLoc = GetSchemaLocationFromXmlElement(xDoc.DocumentElement);
				if (!CheckNullEmptyString.IsNullEmptyString(sLoc) && nsList.Count > 0)
				{
					int namespaceLength = 0;
					foreach (SdctNamespaceToLocalFolder nsl in nsList)
					{
						if (sLoc.ToUpper().IndexOf(nsl.XsdNamepsace.ToUpper()) >= 0)
						{
							if (nsl.XsdNamepsace.Length > namespaceLength)
							{
								namespaceLength = nsl.XsdNamepsace.Length;
								schemaLocation = nsl.LocalFolder;
							}
						}
					}
				}
			}

			return schemaLocation;
		}

		/// <summary>
		/// Returns the value of the first root attribute whose local name contains
		/// "schemaLocation", ignoring case, so noNamespaceSchemaLocation also matches. Returns an
		/// empty string when no attribute matches.
		/// </summary>
		public static string GetSchemaLocationFromXmlElement(XmlElement doc_root)
		{
			string schemaLocation = string.Empty;
			for (int i = 0; i < doc_root.Attributes.Count; i++)
			{
				XmlAttribute att = doc_root.Attributes[i];
				if (att.LocalName.ToUpper().IndexOf(SchmeaLocationIdentity.ToUpper()) > -1)
				{
					schemaLocation = att.Value;
					break;
				}
			}
			return schemaLocation;
		}
		#endregion

		#region Private Field

		private static ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		private const string SchmeaLocationIdentity = "schemaLocation";

		#endregion
	}
}
