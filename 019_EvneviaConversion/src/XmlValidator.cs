/*
 * Validates an XML stream against one XML Schema, gathering every validation error through an
 * event handler and throwing one exception that holds all messages when any error was found.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Collections;

using Common;
using Common.ExceptionHelper;

namespace Evnevia.Conversion
{
	/// <summary>
	/// Summary description for XmlValidator.
	/// </summary>
	public class XMLValidator
	{
		private int       ErrorsCount = 0;
		private string    errMessage  = string.Empty;
		/// <summary>
		/// Unlike ErrorsCount and errMessage, this list is not reset by Validate, so it keeps
		/// messages from earlier calls on the same instance.
		/// </summary>
		private ArrayList errMessageList = new ArrayList(255);

		public int ErrorCount
		{
			get{return ErrorsCount;}
		}

		public string ErrorMessage
		{
			get{return errMessage;}
		}

		public ArrayList ErrorMessageList
		{
			get{ return errMessageList; }
		}

		public void ValidationHandler(object sender, ValidationEventArgs args)
		{
			// Each error appends a line break, the message and its details to the running text, so
			// the combined message starts with a line break.
			errMessage =  string.Format("{0}\r\n{1}\r\n\tError details: {2}", errMessage, args.Message, ExceptionMessageHelper.PrepareTracingExceptionMessage(args.Exception));
			errMessageList.Add(string.Format("{0}\r\n\tError details: {1}", args.Message, ExceptionMessageHelper.PrepareTracingExceptionMessage(args.Exception)));
			ErrorsCount++;
		}

		public void Validate( Stream schema_file_stream, Stream xml_file_stream )
		{
			// Count and message are reset so that only this call's errors decide whether it
			// throws.
			ErrorsCount = 0;
			errMessage  = string.Empty;

			XmlTextReader xtr = new XmlTextReader( xml_file_stream );
			XmlValidatingReader vr = new XmlValidatingReader(xtr);
			XmlSchema schema = XmlSchema.Read( schema_file_stream, null );
			vr.Schemas.Add( schema );
			vr.ValidationType = ValidationType.Schema;
			vr.ValidationEventHandler += new ValidationEventHandler(ValidationHandler);
			// Reading the whole document is what triggers validation; errors arrive through
			// ValidationHandler rather than stopping the read.
			while ( vr.Read() ) { }
			vr.Close();
			// Both streams are closed here, including those passed in by the caller.
			schema_file_stream.Close();
			xml_file_stream.Close();
			if ( ErrorsCount > 0 ) throw new System.Exception(ErrorMessage);
		}

		public void Validate( string schema_file_path, string xml_file_path )
		{
			// Both files are opened read-only and handed to the stream overload, which closes
			// them.
			Validate( new FileStream( schema_file_path, FileMode.Open, FileAccess.Read), new FileStream(xml_file_path, FileMode.Open, FileAccess.Read) );
		}
	}
}
