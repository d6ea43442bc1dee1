/*
 * Decides whether a schema validation exception is an accepted case. For each listed resource key
 * it fetches the message template from the System.Xml assembly's resources and splits it into its
 * fixed text pieces. If every piece appears in the exception message, the exception counts as
 * special. Without the resource, no exception counts as special.
 */
using System;
using System.Resources;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;

using log4net;

using Common;
using Common.StringHelper;

namespace MineNor
{
	public sealed class CommonEvneviaXsdXmlValidator
	{
		#region  定义变量

		private static ILog iLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private static string[] xmlRequiredAttributeDefaultValueErrorCodes = new string[] {"Sch_OptionalDefaultAttribute"};
				
		#endregion

		private CommonEvneviaXsdXmlValidator(){}

		public static bool IsEvneviaSpecialXmlHandleException(Exception xmlSchemaException)
		{
			bool isEvneviaSpecialParseErr = false;
			
			string schExMsg = xmlSchemaException.Message;

			string errMsg = string.Empty;
			string[] par = null;
			int maxi = 0;
			foreach (string errCode in xmlRequiredAttributeDefaultValueErrorCodes)
			{
				errMsg = GetErrorMessageFromResource(errCode);
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(errMsg))
					continue;
					
				// Every placeholder {0} to {11} becomes a bar, so template A '{0}' B. gives A '|'
				// B., split into A ' and ' B.; an index above 11 makes string.Format throw.
				par=new string[]{"|","|","|","|","|","|","|","|","|","|","|","|"};
				errMsg = string.Format(errMsg, par);

				string[] errMsgArr =  errMsg.Split(new char[]{'|'});
				maxi = 0;
    			foreach (string handleErrMsg in errMsgArr)
				{
					// Each piece is searched anywhere in the message, not in order; an empty piece
					// always matches, and the first missing piece ends this code's test.
					if (schExMsg.IndexOf(handleErrMsg) >= 0)
					{
						maxi++;
						if (maxi == errMsgArr.Length)
						{
							isEvneviaSpecialParseErr = true;
							break;
						}
					}
					else
						break;
				}
			}

			return (isEvneviaSpecialParseErr);
		}
		
		private static string GetErrorMessageFromResource(string errorCode)
		{
			string errorMsg = string.Empty;
			
			ResourceManager resManager = new ResourceManager("System.Xml", typeof (XmlSchema).Assembly);
			// A missing resource set yields an empty message, which the caller skips.
			if(resManager != null)
			{
				// Mono's System.Xml has no "System.Xml" resource set: no message, so no special case.
				try { errorMsg = Common.DetermineValueHelper.NullVal.IfNullStringVal(resManager.GetString(errorCode),string.Empty); }
				catch (MissingManifestResourceException) { }
			}

			return (errorMsg);
		}

	}
}
