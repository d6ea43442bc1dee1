/*
 * Turns an XML Schema, together with the schemas it imports and includes, into a numbered HTML
 * document, which can be passed on for conversion afterwards. A public Generate call opens the
 * output, loads the code list, then runs four stages in order. GenerateTypes fills value objects
 * (m_docvo) from the main schema's global items, and CheckImportInfo opens each import and include
 * recursively into its own value object in m_importvo or m_includevo. SetSectionNo then assigns
 * section numbers, and GenerateHtml writes the page. The htTypeName table is the state the stages
 * share: collecting marks names with "-1", numbering replaces the marker with real section
 * numbers, and writing reads them back for headings, anchors and cross links.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Collections;
using Common.FileHelper;
using Evnevia.Composer.Schema.Impl;

namespace Evnevia.Composer.Schema.XsdDocGenerator
{
	/// <summary>
	/// Summary description for SchemaDocumentGenerator.
	/// </summary>
	public class SchemaDocumentGenerator
	{
		#region Private Variables 
		/// <summary>
		/// Schema being documented; the file-based constructor compiles it before storing it here,
		/// the other constructor stores the caller's schema as given.
		/// </summary>
		private XmlSchema m_schema = null;
		/// <summary>
		/// Collected value objects for the main schema, keyed by type name, together with its
		/// document elements, display order, namespaces and code list.
		/// </summary>
		private SchemaBaseInfoVo m_docvo = null;
		/// <summary>
		/// One SchemaBaseInfoVo per imported schema location, filled by CheckImportInfo and
		/// numbered after the main document's groups.
		/// </summary>
		private SchemaImportVo m_importvo = null;
		private SchemaImportVo m_includevo = null;
		/// <summary>
		/// Maps element names, type names and sequence-slot keys to section number strings. The
		/// value "-1" marks a name as referenced but not yet numbered, and a missing key makes
		/// GetTypeNameSectionNo return null. In imported schemas, presence in this table decides
		/// which items are shown.
		/// </summary>
		private Hashtable htTypeName = null;
		/// <summary>
		/// Schema locations currently being opened further up the recursion; each entry lives only
		/// for the duration of its own OpenSchema call.
		/// </summary>
		private Hashtable htOpening = new Hashtable();
		/// <summary>
		/// Raw section number as passed in; the SectionNo property adds the trailing dot, but the
		/// top heading in GenerateHtmlHeader writes this raw value.
		/// </summary>
		private string strSectionNo= null;
		private string strSchemaDescription = null;
		/// <summary>
		/// Path of the main xsd; OpenSchema looks for relative import and include files in its
		/// directory through m_docvo.
		/// </summary>
		private string XsdFileName = null;
		#endregion

		#region Properties
		public string Description
		{
			get{ return this.strSchemaDescription;}
			set{ this.strSchemaDescription = value;}
		}
		/// <summary>
		/// Returns the stored number with a dot appended, so "3" gives "3." and a null or empty
		/// number gives an empty string; SetSectionNo hands this form to m_docvo as its section
		/// number prefix.
		/// </summary>
		public string SectionNo
		{
			get
			{ 
				if(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strSectionNo) == true)
					return string.Empty;
				else
					return  string.Format("{0}.",this.strSectionNo);
			}
			set{ this.strSectionNo = value;}
		}
		#endregion

		#region Constructor overloading function
		/// <summary>
		/// Uses a schema built by the caller as is: unlike the file-based constructor it neither
		/// loads nor compiles it, and it leaves the shared import and include lists untouched.
		/// </summary>
		public SchemaDocumentGenerator(XmlSchema schema,string xsdFullPathName,string sectionNo,string schemaTitle)
		{
			m_schema = schema;
			// The setter keeps the raw value; the dot is only added when the property is read.
			this.SectionNo= sectionNo;
			this.Description = schemaTitle;
			//base info
			m_docvo = new SchemaBaseInfoVo(1);
			// Stored on the generator and on m_docvo because Generate reads the code list from
			// this path and OpenSchema takes the main directory from m_docvo.
			this.XsdFileName = xsdFullPathName;
			m_docvo.XsdFileName = xsdFullPathName;

			m_importvo = new SchemaImportVo();
			m_includevo= new SchemaImportVo();
			//Check type name is used or not
			htTypeName = new Hashtable();
		}
		/// <summary>
		/// Loads and compiles the schema from the file, then sets up the same state as the other
		/// constructor; load failures reach the caller as exceptions from LoadSchemaFromXsdFile.
		/// </summary>
		public SchemaDocumentGenerator(string xsdFile,string sectionNo,string schemaTitle)
		{
			m_schema = LoadSchemaFromXsdFile(xsdFile);
			if (m_schema == null)
				throw new System.NullReferenceException("Specified schema is null reference because of compilation error!");

			this.SectionNo= sectionNo;
			this.Description = schemaTitle;
			//base info
			m_docvo = new SchemaBaseInfoVo(1);
			this.XsdFileName = xsdFile;
			m_docvo.XsdFileName = this.XsdFileName;

			m_importvo = new SchemaImportVo();
			m_includevo= new SchemaImportVo();
			//Check type name is used or not
			htTypeName = new Hashtable();
		}
		#endregion

		#region External Functions

		#region Load Schema From XsdFile from Overloading function

		/// <summary>
		/// Load the xsd schema and compile it together with its import/include schemas
		/// </summary>
		/// <param name="xsdFile"></param>
		private XmlSchema LoadSchemaFromXsdFile(string xsdFile)
		{
			// The import and include lists are static, so they are emptied before
			// GetAllIncludedXsdInfo refills them for this file; a previous load's entries would
			// otherwise remain.
			ComposerConstant.newImports.Clear();
			ComposerConstant.newIncludes.Clear();

			if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(xsdFile) == true)
				throw new System.NullReferenceException("Xsd file is null reference !");

			// A missing file is reported as ArgumentNullException, with the path in the message.
			if(System.IO.File.Exists(xsdFile) == false)
				throw new System.ArgumentNullException(string.Format("Xsd file {0} does not exist !", xsdFile));

			// DTDs are parsed, but with XmlResolver set to null the reader fetches no external
			// resource, and imports and includes are not followed while reading.
			FileStream fs = new FileStream(xsdFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			readerSettings.DtdProcessing = DtdProcessing.Parse;
			readerSettings.XmlResolver = null;
			// With a null validation handler, XmlSchema.Read throws on a malformed schema instead
			// of returning a partial one.
			XmlSchema xmlSchema = XmlSchema.Read(XmlReader.Create(fs, readerSettings), null);
			fs.Close();

			// Fills the shared lists with this file's imports and includes, then compiles the
			// schema in place through the ref parameter.
			ComposerHelper.GetAllIncludedXsdInfo(xsdFile, ref ComposerConstant.newImports, ref ComposerConstant.newIncludes);
			Evnevia.Composer.Schema.Impl.SchemaCommon.SchemaCompileAndCollection(ref xmlSchema, false, true);
			return xmlSchema;
		}
		#endregion

		/// <summary>
		/// Writes the document for the chosen output type. The code from CheckFileType picks the
		/// file actually written: code 1 writes outputFile plus ".html" and hands that file to
		/// SchemaCommon.HTML2PDF with outputFile as the target, while every other code writes
		/// outputFile directly. An empty name throws before any file is touched.
		/// </summary>
		public void Generate(XsdOutputTypeEnum.XsdOutputFileType outputFileType, string outputFile)
		{
			if(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(outputFile) == true)
				throw new System.NullReferenceException("Output filename is null reference !");
			
			// An existing output is removed first; for code 1 the conversion later writes to this
			// same name.
			if(File.Exists(outputFile))
				File.Delete(outputFile);

			// Cases 2 to 4 and the default all write straight to outputFile; only case 1 goes
			// through a temporary .html file.
			int type=SchemaCommon.CheckFileType(outputFileType);
			string tempFile=null;
			switch(type)
			{
				case 1:
				tempFile=outputFile+".html";
					break;
				case 2:
				tempFile=outputFile;
					break;
				case 3:
				tempFile=outputFile;
					break;
				case 4:
				tempFile=outputFile;
					break;
				default:
				tempFile=outputFile;
					break;
			}
			FileStream fs = new FileStream(tempFile, FileMode.Create, FileAccess.Write);		
			// new UTF8Encoding() writes no byte order mark; the meta tag in the header declares
			// UTF-8 instead.
			StreamWriter sw = new StreamWriter (fs,new System.Text.UTF8Encoding());

			// The code list has to be loaded before Generate(sw), because
			// GenerateComplexTypeDetail reads basevo.CodeList when it prints code tables.
			m_docvo.LoadXsdCodelist(XsdFileName);
			Generate(sw);
			// The writer is closed before conversion so the temporary HTML file is complete on
			// disk when HTML2PDF reads it.
			sw.Close();
			fs.Close();
			// The temporary file is deleted only after the conversion call returns; if that call
			// throws, the .html file stays behind.
			if(type==1 && File.Exists(tempFile))
				{
					SchemaCommon.HTML2PDF(tempFile,"",outputFile);
					File.Delete(tempFile);
				}

		}

		#endregion

		#region Internal Functions

		#region Generate Schema Document

		/// <summary>
		/// Order matters here. The main schema's types are collected first so the names it uses are
		/// marked in htTypeName before imported schemas are filtered by IsUsedTypeName. Numbering
		/// then needs every collected item, and writing needs the numbers.
		/// </summary>
		private void Generate(TextWriter writer)
		{
			GenerateTypes(m_schema,m_docvo);
			CheckImportInfo(m_schema);
			
			SetSectionNo(); 
			GenerateHtml(writer);
		}
		#endregion

		#region Generate Name/Type Section Num
		/// <summary>
		/// Returns the stored section number, the "-1" marker, or null when the name is null or was
		/// never recorded.
		/// </summary>
		private string GetTypeNameSectionNo(string typename)
		{
			if(htTypeName == null) return null;
			if(typename == null) return null;
			if(htTypeName.Contains(typename) == true)
				return htTypeName[typename] as string; //self-assigned index no
			return null;

		}
		/// <summary>
		/// Adds or overwrites, so a later call replaces the "-1" marker with a real number. Null
		/// names are ignored because Hashtable does not accept null keys.
		/// </summary>
		private void AddTypeName(string typename, string secno)
		{
			if(typename == null) return;
			if(htTypeName == null)
				htTypeName = new Hashtable();
			if(htTypeName.Contains(typename) == true)
				htTypeName.Remove(typename);
			htTypeName.Add(typename,secno);
		}
		private bool IsUsedTypeName(string typename)
		{
			if(htTypeName == null) return false;
			return htTypeName.Contains(typename);
		}

		#endregion
		#region Write element/type
		/// <summary>
		/// Formats a qualified name as the name followed by its namespace in brackets, so Item in
		/// urn:a gives "Item ( urn:a )"; without a namespace the three other slots are empty, which
		/// leaves "Item" followed by three spaces.
		/// </summary>
		private string write_qname(XmlQualifiedName name)
		{
			string tempStr = @"{0} {1} {2} {3}";
			object[] myArgs0 = { name.Name, 
								   name.Namespace.Length > 0 ? @"(" : @"",
								   name.Namespace.Length > 0 ? name.Namespace : @"",
								   name.Namespace.Length > 0 ? @")" : @""};
			string strQName = string.Format(tempStr, myArgs0);
			return strQName;
		}
		#endregion

		/// <summary>
		/// Compares the location, trimmed and lower-cased, with the single file name listed, so a
		/// location that carries a directory part does not match; matching imports and includes are
		/// not opened.
		/// </summary>
		private bool IsIgnoreSchemaFile(string schemaFile)
		{
			if(schemaFile.ToLower().Trim() == "xmldsig-core-schema.xsd")
				return true;
			return false;
		}

		#region DocumentElementVo base info
		/// <summary>
		/// Records one global element as a document element. The name-to-type entry is added for
		/// every element, even one that the import filter then drops. The element's name, type and
		/// reference name are marked "-1", so each gets a section number and imported schemas keep
		/// the types it depends on.
		/// </summary>
		private void CheckDocumentElement(XmlSchemaElement st,SchemaBaseInfoVo basevo)
		{
			DocumentElementVo elementvo = null;

			//set document element name/type for check each section display by order 
			basevo.AddNameByType(st.Name, st.SchemaTypeName.Name);
			
			if(basevo.IsImport == true)//import document only display document element is used
			{
				if(this.IsUsedTypeName(st.Name) == false)
					return;
			}

			elementvo = basevo.DocumentElementVo;

			RootElementVo rootvo = new RootElementVo();
			rootvo.MessageName = st.Name;
			rootvo.SchemaTypeName = st.SchemaTypeName.Name;
			rootvo.SchemaTypeNameSpace = st.SchemaTypeName.Namespace;
			rootvo.RefName = st.RefName.Name;
			rootvo.RefNameNameSpace = st.RefName.Namespace;
			// The domain name is derived from the file path of the schema that declares the
			// element, not from the element.
			rootvo.DomainName = SchemaCommon.GetDomainName(basevo.XsdFileName);
			this.AddTypeName(st.Name,"-1");
			if(st.SchemaTypeName.Name != null && st.SchemaTypeName.Name != string.Empty)
				this.AddTypeName(st.SchemaTypeName.Name,"-1");
			if(st.RefName.Name != null && st.RefName.Name != string.Empty)
				this.AddTypeName(st.RefName.Name,"-1");
			elementvo.AddElementVo(st.Name,rootvo);
		}
		#endregion

		#region Document notation
		/// <summary>
		/// A schema-level annotation sets the description printed in the Description row of each
		/// document element table; when there are several annotations, the last one wins.
		/// </summary>
		private void CheckDocumentNotation(XmlSchemaAnnotation st,SchemaBaseInfoVo basevo)
		{
			DocumentElementVo elementvo = basevo.DocumentElementVo;
			elementvo.Description = SchemaCommon.GetDescription(st);
		}
		#endregion


		#region Check Import/Include Schema File Information
		/// <summary>
		/// Finds the file for an import or include, reads it and collects its items into importvo,
		/// then recurses into that file's own imports and includes. The location is tried as given,
		/// then as a file name in the main schema's directory, then under the namespace string with
		/// and without a backslash, then through FileTool in the main directory. If none exists it
		/// returns quietly and importvo stays empty, so GenerateRefDocDetail writes no heading for
		/// it.
		/// </summary>
		private void OpenSchema(string schema_file, SchemaBaseInfoVo importvo) 
		{
			string schemaFullFilePath = schema_file;
			string curSchemaFileDirectory, schemafilename;

			if (System.IO.File.Exists(schemaFullFilePath) == false)
			{
				curSchemaFileDirectory = SchemaCommon.GetFileDirecotry(m_docvo.XsdFileName);
				schemafilename = SchemaCommon.GetFileName(schema_file);
				schemaFullFilePath =  curSchemaFileDirectory + @"\"+ schemafilename;
				if (System.IO.File.Exists(schemaFullFilePath) == false)
				{
					// Includes created in CheckImportInfo carry no namespace, so for them the
					// search ends after the main-directory attempt.
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(importvo.SchemaLocationNameSpace) == true)
						return;
                    
					schemaFullFilePath = importvo.SchemaLocationNameSpace + @"\"+ schemafilename;
					if (System.IO.File.Exists(schemaFullFilePath) == false)
					{
						schemaFullFilePath = importvo.SchemaLocationNameSpace + schemafilename;
						if (System.IO.File.Exists(schemaFullFilePath) == false)
						{
                            if (m_docvo != null)
                            {
                                schemaFullFilePath = FileTool.FilePath(FileTool.ExtractDirNameFromPathFile(m_docvo.XsdFileName), schemafilename);
                                if (System.IO.File.Exists(schemaFullFilePath) == false)
                                    return;
                            }
                            else
                                return;
						}
					}
				}
			}
			FileStream f = null;
			f = new FileStream (schemaFullFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			readerSettings.DtdProcessing = DtdProcessing.Parse;
			readerSettings.XmlResolver = null;
			// The referenced file is read but not compiled, so GenerateTypes works on its raw
			// items.
			XmlSchema importSchema = XmlSchema.Read (XmlReader.Create(f, readerSettings), null);
			// The code list is loaded from the resolved path, giving each referenced schema its
			// own codes.
			importvo.LoadXsdCodelist(schemaFullFilePath);
			// Types are collected before recursing, so the names this schema references are marked
			// before its own imports are filtered.
			this.GenerateTypes(importSchema, importvo);
			CheckImportsLocation(importSchema, importvo);
			CheckImportInfo(importSchema);
			f.Close();
		}

		//For SchemaLocation
		private void CheckImportInfo(XmlSchema schema)
		{
			// Walks a schema's imports and includes and opens each one into a SchemaBaseInfoVo
			// stored under its location. Any entry in Includes that is not an import is cast to an
			// include. The recursion through OpenSchema is bounded by htOpening: a location that
			// is already being opened further up is skipped.
			if(schema!=null && schema.Includes.Count>0)
			{
				for(int i=0;i<schema.Includes.Count;i++)
					if(schema.Includes[i] is XmlSchemaImport) 
					{
						XmlSchemaImport import=(XmlSchemaImport)schema.Includes[i];
						// An import without a schemaLocation names only a namespace and has no
						// file to open.
						if(import.SchemaLocation == null || IsIgnoreSchemaFile(import.SchemaLocation))
						{
							continue;
						}
						// Reusing the entry for the same location lets a schema reached from
						// several places collect into one value object.
						SchemaBaseInfoVo impvo= m_importvo.CheckExistedDoc(import.SchemaLocation);
						if(impvo == null)
						{
							impvo = new SchemaBaseInfoVo(2);
							impvo.XsdFileName = import.SchemaLocation;
							impvo.SchemaLocationNameSpace = import.Namespace;
						}
						// A schema still being opened further up, as with two schemas that import
						// each other, is not opened again inside itself.
						if(htOpening.Contains(import.SchemaLocation))
							continue;
						// The entry is removed once the file has been opened, so a location met
						// again later by another path is opened again and merged through
						// CheckExistedDoc.
						htOpening.Add(import.SchemaLocation,impvo);
						OpenSchema(import.SchemaLocation,impvo);
						htOpening.Remove(import.SchemaLocation);
						// The item is added only after opening, so nested imports of this schema
						// land in m_importvo first, and that order becomes their numbering
						// position in SetSectionNo.
						m_importvo.AddItem(import.SchemaLocation,impvo);
					}
					else 
					{
						XmlSchemaInclude include=(XmlSchemaInclude)schema.Includes[i];
						if(IsIgnoreSchemaFile(include.SchemaLocation))
						{
							continue;
						}
						// Includes follow the same steps as imports but are kept in m_includevo,
						// so they are numbered and written in their own part.
						SchemaBaseInfoVo impvo= m_includevo.CheckExistedDoc(include.SchemaLocation);
						if(impvo == null)
						{
							impvo = new SchemaBaseInfoVo(3);
							impvo.XsdFileName= include.SchemaLocation;
						}
						if(htOpening.Contains(include.SchemaLocation))
							continue;
						htOpening.Add(include.SchemaLocation,impvo);
						OpenSchema(include.SchemaLocation,impvo);
						htOpening.Remove(include.SchemaLocation);
						m_includevo.AddItem(include.SchemaLocation,impvo);
					}
			}

		}

		//For SchemaLocation
		private void CheckImportsLocation(XmlSchema schema, SchemaBaseInfoVo basevo)
		{
			// Records where referenced definitions live: an import maps its namespace to its
			// location, and an include maps its location to itself. GenerateComplexTypeTittle
			// looks up a reference's namespace here to print the schema file name.
			if(schema!=null && schema.Includes.Count>0)
			{
				for(int i=0;i<schema.Includes.Count;i++)
					if(schema.Includes[i] is XmlSchemaImport) 
					{
						XmlSchemaImport import=(XmlSchemaImport)schema.Includes[i];
						basevo.AddIncludeSchemaLocation(import.Namespace,import.SchemaLocation);
					}
					else 
					{
						XmlSchemaInclude include= (XmlSchemaInclude)schema.Includes[i];
						basevo.AddIncludeSchemaLocation(include.SchemaLocation,include.SchemaLocation);
					}
			}
		}

		/// <summary>
		/// Copies every namespace declaration of the schema into basevo; the default namespace,
		/// declared with an empty prefix, is stored under "xmlns".
		/// </summary>
		private void CheckNameSpace(XmlSchema schema, SchemaBaseInfoVo basevo)
		{
			//check name space
			XmlQualifiedName[] arr = schema.Namespaces.ToArray();
			string nsPrefix = null;
			for(int i=0;i<arr.Length;i++)
			{
				nsPrefix = arr[i].Name;
				if(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(nsPrefix))
					nsPrefix = "xmlns";
				basevo.AddNameSpace(arr[i].Namespace, nsPrefix);
			}
		}
		#endregion
	
		#region Generate schema items
		/// <summary>
		/// Collects a schema's global items into basevo and returns at once for a null or empty
		/// schema. Inline types are named first, so elements already carry a type name when
		/// CheckDocumentElement reads it.
		/// </summary>
		private void GenerateTypes(XmlSchema schema,SchemaBaseInfoVo basevo)
		{
			if(schema == null || schema.Items.Count ==0)
				return;
			this.NameInlineTypes(schema, schema.Items);
			this.CheckNameSpace(schema, basevo);
			// The counts are set only for the first schema added to a value object; a reused
			// import object keeps its earlier sizing.
			if(basevo.ItemsCount == 0)
				basevo.InitSeqItemsCount(schema.Items.Count);
			if(basevo.DocumentElementVo.Count == 0)
				basevo.DocumentElementVo.InitElementCount(schema.Items.Count);
			
			// For imported schemas the elements are recorded in an extra first pass, which marks
			// their names and types before the main loop tests complex and simple types against
			// IsUsedTypeName.
			if(basevo.IsImport == true)//import document only display document element is used
			{
				for(int i=0;i < schema.Items.Count;i++) 
				{
					if(schema.Items[i] is XmlSchemaElement) 
					{
						CheckDocumentElement((XmlSchemaElement)schema.Items[i],basevo);
					}
				}
			}
			
			// Types appended by NameInlineTypes are part of schema.Items, so this loop also
			// collects them as global complex types.
			for(int i=0;i < schema.Items.Count;i++) 
			{
				if(schema.Items[i] is XmlSchemaElement) 
				{
					CheckDocumentElement((XmlSchemaElement)schema.Items[i],basevo);
				}
				else if(schema.Items[i] is XmlSchemaComplexType) 
				{
					CheckComplexType((XmlSchemaComplexType)schema.Items[i],basevo);
				}
				else if(schema.Items[i] is XmlSchemaAnnotation) 
				{
					CheckDocumentNotation((XmlSchemaAnnotation)schema.Items[i],basevo);
				} 
				else if(schema.Items[i] is XmlSchemaSimpleType) 
				{
					CheckSimpleType((XmlSchemaSimpleType)schema.Items[i],basevo);
				} 
				else 
				{
					// Other item kinds, such as groups or attribute declarations, are not
					// documented; only their type name goes to the debug output.
					string strlog = schema.Items[i].GetType().Name;
					System.Diagnostics.Debug.WriteLine(strlog);
				}
			}
		}
		#endregion

		/// <summary>
		/// The document is made from the schema's global types: an element's own (anonymous) complex
		/// type is moved among them, named after the element ("Line" gives "LineType"), and the
		/// element names it. The types moved are walked in turn, so nested ones move too.
		/// </summary>
		private void NameInlineTypes(XmlSchema schema, XmlSchemaObjectCollection items)
		{
			for(int i=0;i < items.Count;i++)
			{
				XmlSchemaElement elt = items[i] as XmlSchemaElement;
				// Only named elements with an anonymous complex type are moved; an element
				// reference has no name, and an anonymous simple type stays inline.
				if(elt != null && elt.Name != null && elt.SchemaType is XmlSchemaComplexType)
				{
					XmlSchemaComplexType ct = (XmlSchemaComplexType)elt.SchemaType;
					ct.Name = elt.Name + "Type";
					elt.SchemaType = null;
					// The new name is qualified with the schema's target namespace, so the element
					// now refers to the moved global type.
					elt.SchemaTypeName = new XmlQualifiedName(ct.Name, schema.TargetNamespace);
					// Appended at the top level of the schema, whatever depth the element was
					// found at, so GenerateTypes collects it as a global type.
					schema.Items.Add(ct);
				}
				else if(items[i] is XmlSchemaComplexType && ((XmlSchemaComplexType)items[i]).Particle is XmlSchemaGroupBase)
					this.NameInlineTypes(schema, ((XmlSchemaGroupBase)((XmlSchemaComplexType)items[i]).Particle).Items);
				else if(items[i] is XmlSchemaGroupBase)
					this.NameInlineTypes(schema, ((XmlSchemaGroupBase)items[i]).Items);
			}
		}

		#region CheckSimpleType
		/// <summary>
		/// Records a global simple type as a ComplexTypeVo with ElementType 3; GenerateComplexType
		/// tests that value and writes it through GenerateSimpleType. Only a restriction sets the
		/// base type name (SchemaType 11); lists and unions are kept without one.
		/// </summary>
		private void CheckSimpleType(XmlSchemaSimpleType st,SchemaBaseInfoVo basevo)
		{
			if(basevo.IsImport == true)//import document only display document element is used
			{
				if(this.IsUsedTypeName(st.Name) == false)
					return;
			}

			// The entry may already exist when the name was seen before, so its fields are updated
			// instead of a second entry being added.
			ComplexTypeVo cmpvo = basevo.GetComplexVo(st.Name);
			if(cmpvo == null)
			{
				cmpvo = new ComplexTypeVo();
				cmpvo.ElementName = st.Name;
				basevo.AddComplexVo(st.Name,cmpvo);
			}
			cmpvo.ElementType=3;
			if(st.Content is XmlSchemaSimpleTypeRestriction) 
			{
				cmpvo.SchemaType = 11;
				XmlSchemaSimpleTypeRestriction str=(XmlSchemaSimpleTypeRestriction)st.Content;
				cmpvo.RestrictionBaseTypeName = str.BaseTypeName.Name;
			}
		}
		#endregion

		#region Check Complex Type Detail
		/// <summary>
		/// Turns each particle of a sequence or choice into a ComplexTypeVo stored at its own
		/// position i, so slot numbers follow the schema order. Items that are neither elements nor
		/// wildcards, such as nested groups, leave their slot empty, and the writers pass over
		/// empty slots.
		/// </summary>
		private void CheckComplexTypeDetail(XmlSchemaObjectCollection	items, SchemaSequenceVo seqvo, string parentName)
		{
			// The slot count is fixed on first use, so a second pass over the same type keeps the
			// first count.
			if(seqvo.SchemaSeqCount == 0)
				seqvo.SchemaSeqCount = items.Count;
			ComplexTypeVo cmpvo=null;
			for(int i=0;i< items.Count;i++) 
			{
				if(items[i] is XmlSchemaElement) 
				{
					cmpvo=new ComplexTypeVo();
					cmpvo.ElementType= 5;
						
					XmlSchemaElement elt=(XmlSchemaElement)items[i];
					cmpvo.ElementName=elt.Name;
					cmpvo.ParentName = parentName; 
					if(elt.RefName != null)
					{
						cmpvo.ElementRefName=elt.RefName.Name;
						cmpvo.ElementRefNameSpace = elt.RefName.Namespace;
					}
					cmpvo.Description = SchemaCommon.GetDescription(elt);
					cmpvo.SchemaTypeName=elt.SchemaTypeName.Name;
					// MinOccursString and MaxOccursString are null when the attribute is absent,
					// so the default of one is shown, as in "1..1"; an explicit maxOccurs of
					// unbounded is kept as text.
					cmpvo.MinOccurs = (elt.MinOccursString == null) ? "1":elt.MinOccursString;
					cmpvo.MaxOccurs = (elt.MaxOccursString == null) ? "1":elt.MaxOccursString;
					// A reference element has no name of its own. It is filed under the referenced
					// name, and the section key joins that name with its type name, or with itself
					// when it has no type, so a reference to Party without a type gives the key
					// PartyParty.
					if(cmpvo.ElementName == null)
					{
						if(cmpvo.ElementRefName != null)
							if(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(cmpvo.SchemaTypeName) == true)
							{
								seqvo.Add(cmpvo.ElementRefName, cmpvo,i, cmpvo.ElementRefName);
								this.AddTypeName(cmpvo.ElementRefName+cmpvo.ElementRefName,"-1");
								this.AddTypeName(cmpvo.ElementRefName,"-1");
							}
							else
							{
								seqvo.Add(cmpvo.ElementRefName, cmpvo,i, cmpvo.SchemaTypeName);
								this.AddTypeName(cmpvo.ElementRefName+cmpvo.SchemaTypeName,"-1");
								this.AddTypeName(cmpvo.SchemaTypeName,"-1");
							}
					}
					else
					{
						// A named element marks both its slot key and its type, so the type gets a
						// section and the row can link to it.
						seqvo.Add(cmpvo.ElementName, cmpvo,i, cmpvo.SchemaTypeName);
						this.AddTypeName(cmpvo.GetSequenceSecNoKey(),"-1");
						this.AddTypeName(cmpvo.SchemaTypeName,"-1");
					}
				} 
				else if(items[i] is XmlSchemaAny) 
				{
					XmlSchemaAny any=(XmlSchemaAny)items[i];
					cmpvo = new ComplexTypeVo();
					cmpvo.ElementType= 6;
					// A wildcard is named from its namespace constraint, so ##other gives
					// "any##other" and a wildcard without the attribute gives just "any"; the
					// XmlSchemaAny object is kept on the value object.
					cmpvo.ElementName="any"+any.Namespace;
					cmpvo.ParentName = parentName;
					cmpvo.XmlSchemaAnyValues = any;
					seqvo.Add(cmpvo.ElementName, cmpvo,i, any.Namespace);
				}
			}
		}
		#endregion

		#region Add Name List For Coselist and parent completex type
		/// <summary>
		/// Records each named child element's parent type and its own type name in basevo;
		/// particles other than elements are skipped.
		/// </summary>
		private void AddNameListForCodelistDetail(XmlSchemaObjectCollection items, SchemaBaseInfoVo basevo, string parentType)
		{
			for(int i=0;i< items.Count;i++)
			{
				if(items[i] is XmlSchemaElement) 
				{
					XmlSchemaElement elt=(XmlSchemaElement)items[i];
					basevo.AddParentTypeByName(elt.Name, parentType);//Add parent type
					basevo.AddNameByType(elt.Name, elt.SchemaTypeName.Name);
				}
			}
		}

		/// <summary>
		/// Runs for every complex type, before the import filter in CheckComplexType, so types that
		/// are not shown still contribute their child names. Types whose particle is neither a
		/// sequence nor a choice add nothing.
		/// </summary>
		private void AddNameListForCodelist(XmlSchemaComplexType st,SchemaBaseInfoVo basevo)
		{
			if(st.Particle != null && st.Particle is XmlSchemaSequence)
			{
				XmlSchemaSequence str=(XmlSchemaSequence)st.Particle;
				if(str == null) return;
				this.AddNameListForCodelistDetail(str.Items, basevo, st.Name); //For codelist, should add parent type
			}
			else if(st.Particle != null && st.Particle is XmlSchemaChoice)
			{
				XmlSchemaChoice str=(XmlSchemaChoice)st.Particle;
				if(str == null) return;
				this.AddNameListForCodelistDetail(str.Items, basevo, st.Name);//For codelist, should add parent type
			}
		}
		#endregion

		#region CheckComplexType
		/// <summary>
		/// Collects a global complex type. A sequence or choice becomes a SchemaSequenceVo with
		/// SchemaType 4 or 8, and its children go through CheckComplexTypeDetail. Simple content
		/// becomes a ComplexTypeVo with SchemaType 9 for a restriction or 10 for an extension.
		/// Types with complex content or no content model produce no entry.
		/// </summary>
		private void CheckComplexType(XmlSchemaComplexType st,SchemaBaseInfoVo basevo)
		{
			this.AddNameListForCodelist(st, basevo);

			if(basevo.IsImport == true)//import document only display document element is used
			{
				// In an imported schema, a type no one referenced is still taken when the schema
				// has document elements and the type holds a sequence or choice; otherwise it is
				// dropped.
				if(this.IsUsedTypeName(st.Name) == false)
				{
					if(basevo.DocumentElementVo.Count == 0)
						return;
					if(st.Particle == null) return;
					if((!(st.Particle is XmlSchemaSequence) &&
						!(st.Particle is XmlSchemaChoice)))
						return;
				}
			}

			if(st.Particle != null && st.Particle is XmlSchemaSequence)
			{
				SchemaSequenceVo seqvo = basevo.GetSeqVo(st.Name);
				// Attributes are set only when the type has some, so a type without them leaves
				// any earlier value in place.
				if(st.Attributes.Count > 0)
					seqvo.Attributes = st.Attributes;
				seqvo.Description = SchemaCommon.GetDescription(st);
				seqvo.ElementName = st.Name;
				XmlSchemaSequence str=(XmlSchemaSequence)st.Particle;
				seqvo.SchemaType = 4;
				
				this.CheckComplexTypeDetail(str.Items, seqvo, st.Name);
			}
			else if(st.Particle != null && st.Particle is XmlSchemaChoice)
			{
				SchemaSequenceVo seqvo = basevo.GetSeqVo(st.Name);
				seqvo.SchemaType = 8; //add vo field
				seqvo.Description = SchemaCommon.GetDescription(st);
				seqvo.ElementName = st.Name;
				XmlSchemaChoice str=(XmlSchemaChoice)st.Particle;
				if(st.Attributes.Count > 0)
					seqvo.Attributes = st.Attributes;
				this.CheckComplexTypeDetail(str.Items, seqvo, st.Name);
			}
			else if(st.ContentModel is XmlSchemaSimpleContent) 
			{
				ComplexTypeVo cmpvo = basevo.GetComplexVo(st.Name);
				if(cmpvo == null)
				{
					cmpvo = new ComplexTypeVo();
					cmpvo.ElementName = st.Name;
					basevo.AddComplexVo(st.Name,cmpvo);
				}
					
				cmpvo.Description = SchemaCommon.GetDescription(st);
				if(st.Attributes.Count > 0)
					cmpvo.Attributes = st.Attributes;
				XmlSchemaSimpleContent sctn = (XmlSchemaSimpleContent)st.ContentModel;
				if(sctn.Content is XmlSchemaSimpleContentRestriction) 
				{
					XmlSchemaSimpleContentRestriction restriction=(XmlSchemaSimpleContentRestriction)sctn.Content;
					cmpvo.RestrictionBaseTypeName = restriction.BaseTypeName.Name;
					cmpvo.RestrictionCount = restriction.Facets.Count;
					cmpvo.SchemaType = 9;
					// The base type is marked so that it gets a section number for the Base Type
					// link.
					this.AddTypeName(restriction.BaseTypeName.Name,"-1");
					for (int j=0; j < restriction.Facets.Count; ++j) 
					{
						string strname = null;
						XmlSchemaFacet facet=(XmlSchemaFacet)restriction.Facets[j];
						// Facet names come from the runtime type name: for a max-length facet,
						// "System.Xml.Schema.XmlSchemaMaxLengthFacet" first loses its namespace
						// and prefix to give "MaxLengthFacet", then loses "Facet" to give
						// "MaxLength". The index j keeps enumeration values in schema order.
						strname = facet.GetType().ToString().Replace("System.Xml.Schema.XmlSchema","");
						strname = strname.Replace(@"Facet","");
						cmpvo.AddRestrictionFact(strname, facet.Value, j);
					}
					if(restriction.Attributes.Count > 0)
						cmpvo.RestrictionAttributes = restriction.Attributes;
				} 
				else if(sctn.Content is XmlSchemaSimpleContentExtension) 
				{
					XmlSchemaSimpleContentExtension extension=(XmlSchemaSimpleContentExtension)sctn.Content;
					cmpvo.SchemaType = 10;
					this.AddTypeName(extension.BaseTypeName.Name,"-1");
					// An extension stores its base in RestrictionBaseTypeName too, because that is
					// the field the writers print as Base Type.
					cmpvo.RestrictionBaseTypeName = extension.BaseTypeName.Name;
					if(extension.Attributes.Count > 0)
						cmpvo.ExtensionAttributes = extension.Attributes;
				}
				
			}
		}
		#endregion

		#region Set Section No.

		#region Set Root Element Index
		/// <summary>
		/// Gives the type named rootkey the root element index rootindex and, for a sequence, gives
		/// it to every child and recursively to each child's type. codeListPrefixNodeName grows by
		/// one element name per level, joined by the separator constant, giving a path from the
		/// root element down to the node, which GenerateComplexTypeDetail uses to find code
		/// descriptions.
		/// </summary>
		private void SetRootElementIndex(SchemaBaseInfoVo basevo, string rootkey, int rootindex, string codeListPrefixNodeName)
		{
			if(rootkey == null) return;
			object obj = basevo.GetItem(rootkey);
			if(obj is SchemaSequenceVo)
			{
				SchemaSequenceVo seqvo = (SchemaSequenceVo)obj;
				// A sequence already claimed by an earlier root keeps that root; the check also
				// stops the recursion from looping through a type that contains itself.
				if(seqvo.RootElementIndex != -1) //It is the index no
				{
					return;
				}
				seqvo.RootElementIndex = rootindex;

				for(int i=0; i<seqvo.SchemaSeqCount; i++)
				{
					if(seqvo.GetSeqElement(i) is ComplexTypeVo)
					{
						ComplexTypeVo cvo = (ComplexTypeVo)seqvo.GetSeqElement(i);
						cvo.RootElementIndex = rootindex;
						// For root Order and child Line the path becomes Order, the separator,
						// then Line; the child's own type is then visited with that longer path.
						cvo.CodeListPrefixNodeName = codeListPrefixNodeName + SchemaConstant.CODELIST_DATA_COMPONENT_NAME_VALUE_COMPARTMENTATION + cvo.ElementName;
						this.SetRootElementIndex(basevo, cvo.SchemaTypeName, rootindex, cvo.CodeListPrefixNodeName);
					}
					else if(seqvo.GetSeqElement(i) is SchemaSequenceVo)
					{
						// A nested sequence in a slot only receives the index and is not walked
						// further.
						SchemaSequenceVo csvo = (SchemaSequenceVo)seqvo.GetSeqElement(i);
						csvo.RootElementIndex = rootindex;
					}
				}
			}
			else if(obj is ComplexTypeVo)
			{
				ComplexTypeVo cvo = (ComplexTypeVo)obj;
				cvo.RootElementIndex = rootindex;
				cvo.CodeListPrefixNodeName = codeListPrefixNodeName + SchemaConstant.CODELIST_DATA_COMPONENT_NAME_VALUE_COMPARTMENTATION + cvo.ElementName;
			}
		}
		#endregion

		#region SetComplexTypeSectionNo
		/// <summary>
		/// Puts every collected item in a display group and gives it a section number. Items
		/// reached from a document element join that root's group; every other item gets a new
		/// group of its own, numbered after the roots. Children of sequences get numbers nested
		/// under their parent.
		/// </summary>
		private void SetComplexTypeSectionNo(SchemaBaseInfoVo basevo)
		{
			string strkey	= null;
			string strsecno	= null;
			//Init Elementorder
			basevo.InitDisplayOrder(basevo.ItemsCount);
			int rootcount = 0;
			if(basevo.DocumentElementVo != null)
				rootcount =basevo.DocumentElementVo.Count;
			int itemindex = rootcount;
			// With two roots, groups 1 and 2 belong to them, so the first unclaimed item gets
			// group 3, the next one 4, and so on.
			int iseq = rootcount + 1;
			for(int i=0; i < basevo.ItemsCount; i++)
			{
				strkey = basevo.GetKey(i);
				if(strkey != null)
				{
					int rootindex = -1;
					object obj = basevo.GetItem(strkey);
					if(obj == null) continue;
					if(obj is ComplexTypeVo)
					{
						ComplexTypeVo cmptvo = (ComplexTypeVo)obj;
						rootindex = cmptvo.RootElementIndex;
					}
					else if(obj is SchemaSequenceVo)
					{
						SchemaSequenceVo seqvo = (SchemaSequenceVo)obj;
						rootindex = seqvo.RootElementIndex;
					}
					if(rootindex == -1)
					{
						itemindex = iseq;
						iseq = iseq + 1;
					}
					else
						itemindex = rootindex;
					basevo.AddDisplayOrder(itemindex,strkey);
					int lastindex = basevo.GetLastDisplayOrder(itemindex);
					strsecno = this.GetTypeNameSectionNo(strkey);
					//Check whether the section no is initialized
					//1.When it is in else part, is is xsd:import 
					if(strsecno != null && strsecno == "-1")
					{
						// A name that was only marked gets its group's root prefix, then 2 for the
						// Complex Types part, then its place in the group, matching the "2 Complex
						// Types" heading that GenerateComplexType writes.
						strsecno = basevo.GetRootPrefixSectionNo(itemindex)+@"2."+lastindex.ToString();
						this.AddTypeName(strkey,strsecno);
					}
					else if(strsecno == null)
					{
						// An item never marked gets a default from its position i in the whole
						// list: with no roots the third item becomes "3", with one root "2.3", and
						// with more roots "1.2.3".
						if(rootindex == -1)
						{
							lastindex = i + 1; //for default section no, it will be element+complexType(cannot reuse)
							if(rootcount == 0)
								strsecno = lastindex.ToString();
							else if(rootcount == 1)
								strsecno = "2."+lastindex.ToString();
							else if(rootcount > 1)
								strsecno = "1.2."+lastindex.ToString();
						}
						else
							strsecno = basevo.GetRootPrefixSectionNo(itemindex)+"2."+lastindex.ToString();

						this.AddTypeName(strkey,strsecno);
					}
					//set sechuencce sectionno
					if(obj is SchemaSequenceVo)
					{
						SchemaSequenceVo seqvo = (SchemaSequenceVo)obj;
						for(int j=0; j < seqvo.SchemaSeqCount; j++)
						{
							lastindex = j+1;
							string strSeqSecNo=null;
							if(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strsecno))
								strSeqSecNo = "1."+lastindex.ToString();
							else
								strSeqSecNo = strsecno+@".1."+lastindex.ToString();
							this.AddTypeName(seqvo.GetSequenceSecNoKey(j),strSeqSecNo);
						}
					}
					// A ComplexTypeVo that still lacks a real number takes its group's root
					// section number.
					if(obj is ComplexTypeVo)
					{
						strsecno = this.GetTypeNameSectionNo(strkey);
						if(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strsecno) || string.Equals(strsecno,"-1"))
						{
							strsecno = basevo.GetRootSectionNo(itemindex);
							this.AddTypeName(strkey,strsecno);
						}

					}
				}
			}
		}
		#endregion

		#region SetRootSetcionNo
		/// <summary>
		/// Numbers a schema's document elements and reorders its keys. Each root's type first
		/// claims its subtree through SetRootElementIndex, and root i then gets the prefix plus
		/// 1.1. SeqKeys is rebuilt as the root types first, then the types their children use, then
		/// every remaining key once.
		/// </summary>
		private void SetRootSetcionNo(SchemaBaseInfoVo basevo)
		{
			int i=0;
			string strtypename;
			for(;i<basevo.DocumentElementVo.Count;i++)
			{
				strtypename = basevo.DocumentElementVo.GetSchemaTypeName(basevo.DocumentElementVo.GetKey(i));
				this.SetRootElementIndex(basevo,strtypename,i+1,basevo.DocumentElementVo.GetKey(i)/*get element name*/);
			}//build index by document element typename

			int elementcount = basevo.DocumentElementVo.Count;
			int rootindex = -1;
			string tempstr  = null;
			string tempkey  = null;
			// The array is sized by SeqItemsCount, which GenerateTypes set from the schema's item
			// count the first time it collected into this object.
			string[] items = new string[basevo.SeqItemsCount];
			bool isexisted = false;
			string strsecno = null;
			for(i=0;i<elementcount;i++)
			{
				tempkey = basevo.DocumentElementVo.GetKey(i); 
				// Root i gets its group prefix followed by 1.1, the first entry under its Document
				// Element heading.
				strsecno = basevo.GetRootPrefixSectionNo(i+1)+"1.1";
				this.AddTypeName(tempkey,strsecno);
				items[i] = basevo.DocumentElementVo.GetSchemaTypeName(tempkey);
			}//put the root element ref complexType/simpleType into seqvo, according to import order

			rootindex = elementcount;
			ComplexTypeVo cmptvo =null;
			SchemaSequenceVo seqvo= null;
			for(i=0;i<elementcount;i++)
			{
				tempstr = items[i];
				tempkey = null;
				object obj = basevo.GetItem(tempstr);
				if(obj == null) continue;

				if(obj is ComplexTypeVo)
				{
					cmptvo = (ComplexTypeVo)obj;
					if(cmptvo.SchemaTypeName == null)
						continue;

					for(int j=0;j<basevo.ItemsCount;j++)
					{
						tempkey = basevo.GetKey(i);
						if(tempkey == cmptvo.SchemaTypeName)
						{
							items[rootindex] = tempkey;
							rootindex = rootindex + 1;
							break;
						}
					}
				}
				else if(obj is SchemaSequenceVo)
				{
					seqvo = (SchemaSequenceVo)obj;
					for(int j=0; j<seqvo.SchemaSeqCount;j++)
					{
						object tempobj = seqvo.GetSeqElement(j);
						if(tempobj == null) continue;
						if(tempobj is ComplexTypeVo) 
						{
							cmptvo = (ComplexTypeVo)tempobj;
							if(cmptvo.SchemaTypeName == null)
								continue;

							for(int c=0;c<basevo.ItemsCount;c++)
							{
								tempkey = basevo.GetKey(c);
								if(tempkey == cmptvo.SchemaTypeName)
								{
									//check existed
									isexisted = false;
									// A type used by several roots or children is listed only
									// once.
									for(int c1=0;c1<rootindex;c1++)
									{
										if(tempkey == items[c1])
										{
											isexisted = true;
											break;
										}
									}
									if(isexisted == false)
									{
										items[rootindex] = tempkey;
										rootindex = rootindex + 1;
										break;
									}
								}
							}
						}
					}
				}
			}
			// Keys not listed yet are appended in their collected order, after the referenced
			// ones.
			int itemcount = rootindex;
			//Add the items left
			for(int c=0;c<basevo.ItemsCount;c++)
			{
				tempkey = basevo.GetKey(c);
				//check existed
				isexisted = false;
				for(int c1=0;c1<itemcount;c1++)
				{
					if(tempkey == items[c1])
					{
						isexisted = true;
						break;
					}
				}
				if(isexisted == false)
				{
					items[rootindex] = tempkey;
					rootindex = rootindex + 1;
				}
			}
			basevo.SeqKeys = items;
		}
		#endregion

		#region SetSectionNo
		/// <summary>
		/// Numbers the main document first, so that its display groups are known, then places
		/// imports and includes after them at index docElementCount.
		/// </summary>
		private void SetSectionNo()
		{
			m_docvo.SectionNoPrefix = this.SectionNo;
			this.SetRootSetcionNo(m_docvo);
			this.SetComplexTypeSectionNo(m_docvo);

			//import
			int docElementCount = m_docvo.GetDisplayOrderCount() + 1; //base root + first root element layer
			SchemaBaseInfoVo tempvo = null;
			for(int i=0; i< m_importvo.ItemsCount; i++)
			{
				tempvo = (SchemaBaseInfoVo)m_importvo.GetItem(i);
				if(tempvo == null) continue;

				string includeno = "1";
				this.SetImportSecNo(tempvo, includeno , docElementCount,i);
			}
			for(int i=0; i< m_includevo.ItemsCount; i++)
			{
				tempvo = (SchemaBaseInfoVo)m_includevo.GetItem(i);
				if(tempvo == null) continue;

				// Includes take part number 2 when there are imports, matching the Include
				// Documents heading, and part 1 otherwise.
				string includeno = "1";
				if(m_importvo.ItemsCount > 0)
					includeno = "2";
				this.SetImportSecNo(tempvo,includeno,docElementCount,i);
			}
		}
		/// <summary>
		/// Numbers one referenced schema. A schema with document elements is numbered like the main
		/// document beneath its own prefix. Otherwise only names marked "-1" are numbered, from
		/// prefix, part, schema position and item position, so the third key of the second import
		/// becomes the prefix followed by 1.2.1.3.
		/// </summary>
		private void SetImportSecNo(SchemaBaseInfoVo vo, string includeno, int importindex, int itemsIndex)
		{
			string strkey = null;
			string strsecno = null;
			if(vo.DocumentElementVo.Count > 0)
			{
				//set section no prefix
				string strsecnopre = m_docvo.GetRootImportPrefixSecNo(importindex) + includeno + ".";
				vo.SectionNoPrefix = strsecnopre;
				strsecnopre = vo.GetFullSectionNo(itemsIndex+1);
				vo.SectionNoPrefix = strsecnopre;
				this.SetRootSetcionNo(vo);
				this.SetComplexTypeSectionNo(vo);
			}
			else
			{
				for(int i=0; i < vo.ItemsCount; i++)
				{
					strkey = vo.GetKey(i);
					if(strkey != null)
					{
						strsecno = this.GetTypeNameSectionNo(strkey);
						//Check whether the section no is initialized
						//1.When it is in else part, is is xsd:import 
						if(strsecno != null && strsecno == "-1")
						{
							int lastindex = i + 1;
							int itemindex = itemsIndex + 1;
							strsecno = m_docvo.GetRootImportPrefixSecNo(importindex) + includeno + "."
								+ itemindex.ToString() + ".1."
								+ lastindex.ToString();
							this.AddTypeName(strkey,strsecno);
						}
					}
				}
			}
		}
		#endregion

		#endregion
		#endregion

		#region Non-modal Functions
		// Non-Modal Functions
		public void Generate(string outputFile, string outputFileType)
		{
			// Follows the same steps as the overload taking the enum, but takes the file type as a
			// string and does not reject an empty output name.
			if(File.Exists(outputFile))
				File.Delete(outputFile);
			int type=SchemaCommon.CheckFileType(outputFileType);
			string tempFile=null;
			switch(type)
			{
				case 1:
					tempFile=outputFile+".html";
					break;
				case 2:
					tempFile=outputFile;
					break;
				case 3:
					tempFile=outputFile;
					break;
				case 4:
					tempFile=outputFile;
					break;
				default:
					tempFile=outputFile;
					break;
			}

			FileStream fs = new FileStream(tempFile, FileMode.Create, FileAccess.Write);		
			StreamWriter sw = new StreamWriter (fs, new System.Text.UTF8Encoding());
			m_docvo.LoadXsdCodelist(XsdFileName);
			Generate(sw);
			sw.Close();
			fs.Close();
			if(type==1 && File.Exists(tempFile))
			{
				SchemaCommon.HTML2PDF(tempFile,"",outputFile);
				File.Delete(tempFile);
			}
		}
		#endregion

		#region generate html
		/// <summary>
		/// Writes the header, then each display group's document element and complex types, then
		/// the reference documents numbered after the last group, then the closing tags; groups are
		/// numbered from 1.
		/// </summary>
		private void GenerateHtml(TextWriter writer)
		{
			this.GenerateHtmlHeader(writer);
			
			// The group count comes from the display order that SetComplexTypeSectionNo built.
			int ccount = m_docvo.GetDisplayOrderCount();
			for(int i=0;i<ccount;i++)
			{
				GenerateDocumentElement(writer, i+1, m_docvo);
				GenerateComplexType(writer, i+1, m_docvo);
			}
			// Imports and includes share index ccount+1, which is the same value SetSectionNo used
			// to number them.
			if(m_importvo.ItemsCount > 0)
				GenerateImportDocument(writer, ccount+1);
			if(m_includevo.ItemsCount > 0)
				GenerateIncludeDocument(writer, ccount+1);
			this.GenerateHtmlBottom(writer);
		}

		/// <summary>
		/// Closes the Section1 div opened at the end of the header, then the body and the html
		/// element.
		/// </summary>
		private void GenerateHtmlBottom(TextWriter writer)
		{
			writer.WriteLine(@"</div>");
			writer.WriteLine(@"</body>");
			writer.WriteLine(@"</html>");
		}

		/// <summary>
		/// Writes the head with the title and the CSS classes that the tables use, such as
		/// NameTittleStyle, DescriptionValue and AttributeNameStyle, then opens the body and the
		/// Section1 div and writes the top heading.
		/// </summary>
		private void GenerateHtmlHeader(TextWriter writer)
		{
			writer.WriteLine(@"<html>");
			writer.WriteLine(@"");
			writer.WriteLine(@"<head>");
			writer.WriteLine(@"<meta http-equiv=Content-Type content='text/html; charset=UTF-8'>");
			writer.WriteLine(@"<meta name=Generator content='Microsoft Word 11 (filtered)'>");
			writer.WriteLine(@"<title>"+ Description +@"</title>");

			writer.WriteLine(@"");
			writer.WriteLine(@"<style>");
			writer.WriteLine(@"<!--");
			writer.WriteLine(@" /* Font Definitions */");
			writer.WriteLine(@" @font-face");
			writer.WriteLine(@"	{font-family:Times New Roman;");
			writer.WriteLine(@"	panose-1:2 1 6 0 3 1 1 1 1 1;}");
			writer.WriteLine(@"@font-face");
			writer.WriteLine(@"	{font-family:Times New Roman;");
			writer.WriteLine(@"	panose-1:2 1 6 0 3 1 1 1 1 1;}");
			writer.WriteLine(@"@font-face");
			writer.WriteLine(@"	{font-family:Times New Roman;");
			writer.WriteLine(@"	panose-1:2 1 6 0 3 1 1 1 1 1;}");
			writer.WriteLine(@"@font-face");
			writer.WriteLine(@"	{font-family:Times New Roman;");
			writer.WriteLine(@"	panose-1:2 1 6 0 3 1 1 1 1 1;}");
			writer.WriteLine(@" /* Style Definitions */");
			writer.WriteLine(@"  td.NameTittleStyle                        ");
			writer.WriteLine(@"  {                                         ");
			writer.WriteLine(@"   width:100.0pt;                           ");
			writer.WriteLine(@"   border:solid black 0.5pt;                ");
			writer.WriteLine(@"   background:#99CCFF;                      ");
			writer.WriteLine(@"   padding:0pt 5.4pt 0pt 5.4pt;             ");
			writer.WriteLine(@"  }                                         ");
			writer.WriteLine(@"  td.NameValueStyle                         ");
			writer.WriteLine(@"  {                                         ");
			writer.WriteLine(@"   width:100.0pt;                           ");
			writer.WriteLine(@"   border:solid black 0.5pt;                ");
			writer.WriteLine(@"   padding:0pt 5.4pt 0pt 5.4pt;             ");
			writer.WriteLine(@"  }                                         ");
			writer.WriteLine(@"  td.DescriptionValue                       ");
			writer.WriteLine(@"  {                                         ");
			writer.WriteLine(@"   width:305.0pt;                           ");
			writer.WriteLine(@"   border:solid black 0.5pt;                ");
			writer.WriteLine(@"   padding:0pt 5.4pt 0pt 5.4pt;             ");
			writer.WriteLine(@"  }                                         ");
			writer.WriteLine(@"  td.DescriptionTittleStyle                 ");
			writer.WriteLine(@"  {                                         ");
			writer.WriteLine(@" 	 width:305.0pt;                           ");
			writer.WriteLine(@" 	 border:solid black 0.5pt;                ");
			writer.WriteLine(@" 	 background:#99CCFF;                      ");
			writer.WriteLine(@" 	 padding:0pt 5.4pt 0pt 5.4pt;             ");
			writer.WriteLine(@"  }                                         ");
			writer.WriteLine(@"  td.AttributeNameStyle                     ");
			writer.WriteLine(@"  {                                         ");
			writer.WriteLine(@" 	width:74.6pt;                             ");
			writer.WriteLine(@" 	border:solid black 0.5pt;                 ");
			writer.WriteLine(@" 	padding:0pt 5.4pt 0pt 5.4pt;              ");
			writer.WriteLine(@"  }                                         ");
			writer.WriteLine(@"  td.AttributeValueStyle                    ");
			writer.WriteLine(@"  {                                         ");
			writer.WriteLine(@" 	width:219.6pt;                            ");
			writer.WriteLine(@" 	border:solid black 0.5pt;                 ");
			writer.WriteLine(@" 	padding:0pt 5.4pt 0pt 5.4pt;              ");
			writer.WriteLine(@"  }                                         ");
			writer.WriteLine(@" p.MsoNormal, li.MsoNormal, div.MsoNormal");
			writer.WriteLine(@"	{margin:0pt;");
			writer.WriteLine(@"	margin-bottom:.0001pt;");
			writer.WriteLine(@"	font-size:10.0pt;");
			writer.WriteLine(@"	font-family:Arial;}");
			writer.WriteLine(@"h3");
			writer.WriteLine(@"	{margin-top:12.0pt;");
			writer.WriteLine(@"	margin-right:0pt;");
			writer.WriteLine(@"	margin-bottom:3.0pt;");
			writer.WriteLine(@"	margin-left:0pt;");
			writer.WriteLine(@"	page-break-after:avoid;");
			writer.WriteLine(@"	font-size:13.0pt;");
			writer.WriteLine(@"	font-family:Arial;}");
			writer.WriteLine(@"h4");
			writer.WriteLine(@"	{margin-top:14.0pt;");
			writer.WriteLine(@"	margin-right:0pt;");
			writer.WriteLine(@"	margin-bottom:14.5pt;");
			writer.WriteLine(@"	margin-left:0pt;");
			writer.WriteLine(@"	line-height:156%;");
			writer.WriteLine(@"	page-break-after:avoid;");
			writer.WriteLine(@"	font-size:14.0pt;");
			writer.WriteLine(@"	font-family:Arial;}");
			writer.WriteLine(@"h5");
			writer.WriteLine(@"	{margin-top:14.0pt;");
			writer.WriteLine(@"	margin-right:0pt;");
			writer.WriteLine(@"	margin-bottom:14.5pt;");
			writer.WriteLine(@"	margin-left:0pt;");
			writer.WriteLine(@"	line-height:156%;");
			writer.WriteLine(@"	page-break-after:avoid;");
			writer.WriteLine(@"	font-size:14.0pt;");
			writer.WriteLine(@"	font-family:Arial;}");
			writer.WriteLine(@"h6");
			writer.WriteLine(@"	{margin-top:12.0pt;");
			writer.WriteLine(@"	margin-right:0pt;");
			writer.WriteLine(@"	margin-bottom:3.2pt;");
			writer.WriteLine(@"	margin-left:0pt;");
			writer.WriteLine(@"	line-height:133%;");
			writer.WriteLine(@"	page-break-after:avoid;");
			writer.WriteLine(@"	font-size:12.0pt;");
			writer.WriteLine(@"	font-family:Arial;}");
			writer.WriteLine(@"p.MsoHeading7, li.MsoHeading7, div.MsoHeading7");
			writer.WriteLine(@"	{margin-top:12.0pt;");
			writer.WriteLine(@"	margin-right:0pt;");
			writer.WriteLine(@"	margin-bottom:3.2pt;");
			writer.WriteLine(@"	margin-left:0pt;");
			writer.WriteLine(@"	line-height:133%;");
			writer.WriteLine(@"	page-break-after:avoid;");
			writer.WriteLine(@"	font-size:12.0pt;");
			writer.WriteLine(@"	font-family:Arial;");
			writer.WriteLine(@"	font-weight:bold;}");
			writer.WriteLine(@"a:link, span.MsoHyperlink");
			writer.WriteLine(@"	{color:blue;");
			writer.WriteLine(@"	text-decoration:underline;}");
			writer.WriteLine(@"a:visited, span.MsoHyperlinkFollowed");
			writer.WriteLine(@"	{color:purple;");
			writer.WriteLine(@"	text-decoration:underline;}");
			writer.WriteLine(@" /* Page Definitions */");
			writer.WriteLine(@" @page Section1");
			writer.WriteLine(@"	{size:595.3pt 841.9pt;");
			writer.WriteLine(@"	margin:72.0pt 90.0pt 72.0pt 90.0pt;");
			writer.WriteLine(@"	layout-grid:15.6pt;}");
			writer.WriteLine(@"div.Section1");
			writer.WriteLine(@"	{page:Section1;}");
			writer.WriteLine(@"-->");
			writer.WriteLine(@"</style>");

			writer.WriteLine(@"");
			writer.WriteLine(@"</head>");
			writer.WriteLine(@"<body link=blue vlink=purple style='text-justify-trim:punctuation'>");
			writer.WriteLine(@"<div class=Section1 style='layout-grid:15.6pt'>");
			
			// strSectionNo is written without the dot the property adds, and a null number leaves
			// the span empty.
			writer.WriteLine("<h3><a name='_Toc154563192'><span lang=EN-US style='font-size:16.0pt'>" +strSectionNo
				+ " </span></a><spanlang=EN-US style='font-size:16.0pt'>"
				+ Description + " </span></h3>");

		}

		/// <summary>
		/// Writes the table for a simple-content extension: an anchor at its section number, then
		/// the name, an optional description, the base type and the attributes.
		/// GenerateRefDocDetail uses it for imported items with SchemaType 10.
		/// </summary>
		private void GenerateSimpleContentExtentionType(TextWriter writer, ComplexTypeVo cmpvo, string key)
		{
			string secno = GetTypeNameSectionNo(key);
			writer.WriteLine("<a name='"+secno+"'><span lang=EN-US style='font-size:12.0pt'>"+ SchemaCommon.BreakLine(secno+" "+key,5)+"</span></a>");
			writer.WriteLine("<table class=MsoNormalTable border=1 cellspacing=0 cellpadding=0" +
				" style='border-collapse:collapse;border:solid black 0.5pt'>");
			writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle>" +
				"<p class=MsoNormal><b><span lang=EN-US>Complex Type</span></b></p></td>");
			writer.WriteLine("<td colspan=2 width=407 valign=top class=DescriptionValue>"+
				"<p class=MsoNormal>"+key+"</p></td></tr>");
			if(cmpvo.Description != null && cmpvo.Description != string.Empty)
			{
				writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle>" +
					"<p class=MsoNormal><b><span lang=EN-US>Description</span></b></p></td>");
				writer.WriteLine("<td colspan=2 width=407 valign=top class=DescriptionValue>");
				writer.WriteLine("<p class=MsoNormal><span lang=EN-US>"+cmpvo.Description+"</span></p></td></tr>");
			}
			writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle>"+
				"<p class=MsoNormal><b><span lang=EN-US>Base Type</span></b></p></td>");
			writer.WriteLine("<td colspan=2 width=407 valign=top class=DescriptionValue>");
			writer.WriteLine("<p class=MsoNormal><span lang=EN-US>"+cmpvo.RestrictionBaseTypeName+"</span></p></td></tr>");

			//write attribute list
			XmlSchemaObjectCollection attrs=cmpvo.ExtensionAttributes;
			if(attrs != null && attrs.Count > 0)
			{
				// Each attribute writes three rows (Name, Type, Use), and the label cell spans
				// three rows per attribute plus one, so two attributes give rowspan 7.
				int rowspan=3*attrs.Count + 1 ;
				writer.WriteLine("<tr><td width=133 rowspan="+rowspan+" valign=top class=NameTittleStyle>"+
					"<p class=MsoNormal><b><span lang=EN-US>Attributes</span></b></p></td>");
				//for attribute
				for (int h=0; h < attrs.Count; ++h) 
				{
					XmlSchemaAttribute ph=(XmlSchemaAttribute)attrs[h];
					// The first Name cell continues the row opened by the Attributes label; each
					// later one starts its own row.
					if(h==0)
						writer.WriteLine("<td width=107 valign=top class=AttributeNameStyle>"+
							"<p class=MsoNormal><b><span lang=EN-US>Name</span></b></p></td>");
					else
						writer.WriteLine("<tr><td width=107 valign=top class=AttributeNameStyle>"+
							"<p class=MsoNormal><b><span lang=EN-US>Name</span></b></p></td>");

					writer.WriteLine("<td width=300 valign=top class=AttributeValueStyle>"+
						"<p class=MsoNormal>"+ph.Name+"</p></td></tr>");

					string phtype=null;
					// The type shown is the named type, else the base of an inline restriction;
					// otherwise it stays null and prints as empty.
					if(ph.SchemaTypeName.Name != null && ph.SchemaTypeName.Name != string.Empty)
						phtype = ph.SchemaTypeName.Name;
					else if(ph.SchemaType != null && ph.SchemaType.Content != null && ph.SchemaType.Content is XmlSchemaSimpleTypeRestriction) 
					{
						XmlSchemaSimpleTypeRestriction phrestrict=(XmlSchemaSimpleTypeRestriction)ph.SchemaType.Content;
						phtype = phrestrict.BaseTypeName.Name;
					}
					writer.WriteLine("<tr><td width=107 valign=top class=AttributeNameStyle>"+
						"<p class=MsoNormal><b><span lang=EN-US>Type</span></b></p></td>");
					writer.WriteLine("<td width=300  valign=top class=AttributeValueStyle>"+
						"<p class=MsoNormal>"+phtype+"</p></td></tr>");
					writer.WriteLine("<tr><td width=107 valign=top class=AttributeNameStyle>"+
						"<p class=MsoNormal><b><span lang=EN-US>Use</span></b></p></td>");
					writer.WriteLine("<td width=300  valign=top class=AttributeValueStyle>"+
						"<p class=MsoNormal>"+ph.Use.ToString()+"</p></td></tr>");
				}
			}
			else
			{
				writer.WriteLine(" <tr><td width=133 valign=top class=NameTittleStyle>" +
					"<p class=MsoNormal><b><span lang=EN-US>Attributes</span></b></p></td>");
				writer.WriteLine("<td width=407 colspan=2 valign=top class=DescriptionValue>");
				writer.WriteLine("<p class=MsoNormal><span lang=EN-US>Attribute languageCode is not used in EVNEVIA.</span></p></td></tr>");
			}

			writer.WriteLine(@"</table>");

		}
		#region Generate Imporit Document
		/// <summary>
		/// Writes the Reference Document heading and the Import Documents part, then one block per
		/// import numbered from 1; nothing is written when no import collected any item.
		/// </summary>
		private void GenerateImportDocument(TextWriter writer, int intRootElementIndex)
		{
			SchemaBaseInfoVo tempvo = null;
			if(m_importvo.ItemsCount == 0)
				return;
			bool hasContent = true;
			int i;
			for(i=0; i< m_importvo.ItemsCount; i++)
			{
				// hasContent stays true only until an import with items is found, and it is the
				// signal to return early below.
				if(hasContent == true)
				{
					tempvo = (SchemaBaseInfoVo)m_importvo.GetItem(i);
					if(tempvo != null && tempvo.ItemsCount > 0)
						hasContent = false;
				}
			}
			if(hasContent == true) return;

			string includeno = "1";
			writer.WriteLine(@"<p class=MsoNormal style='text-indent:10.0pt'><span lang=EN-US>&nbsp;</span></p>");

			//write element/type
			writer.WriteLine("<p class=MsoHeading7><span lang=EN-US style='font-size:14.0pt;line-height:133%'>" 
				+ m_docvo.GetRootImportSecNo(intRootElementIndex) + " Reference Document</span></p>");
			writer.WriteLine("<p class=MsoHeading7><h4><span lang=EN-US "+
				" style='font-size:14.0pt'>" + m_docvo.GetRootImportPrefixSecNo(intRootElementIndex) + 
				"1 Import Documents</span></h4></p>");
			for(i=0; i< m_importvo.ItemsCount; i++)
			{
				tempvo = (SchemaBaseInfoVo)m_importvo.GetItem(i);
				if(tempvo == null) continue;
				this.GenerateRefDocDetail(writer, tempvo, i+1,includeno, intRootElementIndex);
			}

		}
		/// <summary>
		/// Writes the Include Documents part, numbered 2 after imports or 1 without them; the
		/// Reference Document heading is written here only when m_importvo is empty.
		/// </summary>
		private void GenerateIncludeDocument(TextWriter writer, int intRootElementIndex)
		{
			SchemaBaseInfoVo tempvo = null;
			if(m_importvo.ItemsCount < 1)
			{
				writer.WriteLine(@"<p class=MsoNormal style='text-indent:10.0pt'><span lang=EN-US>&nbsp;</span></p>");

				//write element/type
				writer.WriteLine("<p class=MsoHeading7><span lang=EN-US style='font-size:14.0pt;line-height:133%'>" 
					+ m_docvo.GetRootImportSecNo(intRootElementIndex) + " Reference Document</span></p>");
			}
			writer.WriteLine("<p class=MsoNormal style='text-indent:10.55pt'><b><span lang=EN-US "+
				"style='font-size:10.5pt'>&nbsp;</span></b></p>");
			string includeno = null;
			if(m_importvo.ItemsCount > 0)
				includeno = "2";
			else
				includeno = "1"; 
			writer.WriteLine("<p class=MsoHeading7><span lang=EN-US>" + m_docvo.GetRootImportPrefixSecNo(intRootElementIndex)
				+ includeno + @" Include Documents</span></p>");
			for(int i=0; i< m_includevo.ItemsCount; i++)
			{
				tempvo = (SchemaBaseInfoVo)m_includevo.GetItem(i);
				if(tempvo == null) continue;
				this.GenerateRefDocDetail(writer, tempvo, i+1, includeno, intRootElementIndex);
			}
		}

		/// <summary>
		/// Writes one referenced schema under prefix, part and position, so part 1, position 2
		/// gives the prefix followed by 1.2. A schema with document elements is written like the
		/// main document; any other schema lists its items under a Complex Types heading.
		/// </summary>
		private void GenerateRefDocDetail(TextWriter writer, SchemaBaseInfoVo vo, int no, string includeno, int intRootElementIndex)
		{
			string strkey = null;
			string strsecno = m_docvo.GetRootImportPrefixSecNo(intRootElementIndex) + includeno + @"." + no.ToString();
			if(vo.DocumentElementVo.Count > 0 || vo.ItemsCount > 0) 
				writer.WriteLine("<p class=MsoHeading7><h4><span lang=EN-US "+
				"  style='font-size:14.0pt'>" + strsecno + " "+vo.XsdFileName+"</span></h4></p>");

			if(vo.DocumentElementVo.Count == 0)
			{
				if(vo.ItemsCount > 0)
					writer.WriteLine("<p class=MsoNormal><h5><span lang=EN-US "+
						"  style='font-size:12.0pt'>"+ strsecno + ".1 Complex Types</span></h5></p>");
				for(int i=0; i < vo.ItemsCount; i++)
				{
					strkey = vo.GetKey(i);
					object tempobj = vo.GetItem(strkey);
					if(tempobj == null)
						continue;
					if(tempobj is ComplexTypeVo)
					{
						ComplexTypeVo tempComplexType=(ComplexTypeVo)tempobj;
						// SchemaType 10 marks a simple-content extension, as set in
						// CheckComplexType.
						if (tempComplexType.SchemaType==10)
							GenerateSimpleContentExtentionType(writer, tempComplexType, strkey);
						else 
						{
							strsecno = GetTypeNameSectionNo(strkey);

							writer.WriteLine("<a name='"+strsecno+"'><span lang=EN-US style='font-size:12.0pt'>"+ SchemaCommon.BreakLine(strsecno+" "+strkey,5)+"</span></a>");
							GenerateComplexTypeDetail(writer, tempComplexType,vo);
						}
					}
					else if(tempobj is SchemaSequenceVo)
					{ 
						strsecno = this.GetTypeNameSectionNo(strkey);
						SchemaSequenceVo tempSeqvo = (SchemaSequenceVo) tempobj;
						//write section no name and link
						writer.WriteLine("<h4><a name='"+strsecno+"'><span lang=EN-US style='font-size:10.5pt;line-height:156%'>" + SchemaCommon.BreakLine(strsecno+" "+strkey,5) + "</span></h4>");
						writer.WriteLine("<table class=MsoNormalTable border=1 cellspacing=0 cellpadding=0 style='border-collapse:collapse;border:solid black 0.5pt'>");
						writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle><p class=MsoNormal><b>"
							+"<span lang=EN-US>Complex Type Name</span></b></p></td>");
						writer.WriteLine("<td width=407 valign=top class=DescriptionValue>");
						writer.WriteLine("<p class=MsoNormal><span lang=EN-US>" + strkey + "</span></p></td></tr>");
						writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle><p class=MsoNormal><b>"
							+ "<span lang=EN-US>Description</span></b></p></td>");
						writer.WriteLine("<td width=407 valign=top class=DescriptionValue>");
						writer.WriteLine("<p class=MsoNormal><span lang=EN-US>" + tempSeqvo.Description + "</span></p></td></tr>");
						writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle><p class=MsoNormal align=center style='text-align:center'><b>" 
							+"<span lang=EN-US>Element</span></b></p></td>");
						writer.WriteLine(" <td width=407 valign=top class=DescriptionTittleStyle>");
						writer.WriteLine("<p class=MsoNormal align=center style='text-align:center'><b>"
							+ "<span lang=EN-US>Description</span></b></p></td></tr>");
						// Empty slots come through as null, and GenerateComplexTypeTittle returns
						// at once for them.
						for (int j = 0; j < tempSeqvo.SchemaSeqCount; ++j) 
						{
							ComplexTypeVo tempcomplexTypeVo = (ComplexTypeVo)tempSeqvo.GetSeqElement(j);
							this.GenerateComplexTypeTittle(writer, tempcomplexTypeVo, strsecno, vo);
						}
						writer.WriteLine("</table>");
					} 
				}
			}
			else
			{
				for(int i=0;i<vo.DocumentElementVo.Count;i++)
				{
					GenerateDocumentElement(writer, i+1, vo);
					GenerateComplexType(writer, i+1, vo);
				}
			}
		}
		/// <summary>
		/// Writes the table for document element number intRootElementIndex of basevo: domain,
		/// message name, type with a link to its section, and the schema's description.
		/// </summary>
		private void GenerateDocumentElement(TextWriter writer, int intRootElementIndex, 
			SchemaBaseInfoVo basevo)
		{
			string strElementOrXsdImportSecNo = null;
			string strsecno = null;
			RootElementVo rootvo = null;
			// Keys are zero-based, while root indexes start at 1.
			strElementOrXsdImportSecNo = basevo.DocumentElementVo.GetKey(intRootElementIndex - 1);
			if(strElementOrXsdImportSecNo == null) return;
			rootvo = basevo.DocumentElementVo.GetElementVo(strElementOrXsdImportSecNo);
			strsecno = this.GetTypeNameSectionNo(strElementOrXsdImportSecNo);
			// The "Element n" heading appears only when the schema has more than one document
			// element.
			if(basevo.DocumentElementVo.Count > 1)
				writer.WriteLine("<h4><span lang=EN-US>" + basevo.GetRootImportSecNo(intRootElementIndex) + " Element " + intRootElementIndex.ToString() + "</span></h4>");
			writer.WriteLine("<h4><span lang=EN-US>" + basevo.GetRootPrefixSectionNo(intRootElementIndex) + "1 Document Element" + "</span></h4>");
			writer.WriteLine("<h5><span lang=EN-US>" + strsecno + "</span><span lang=EN-US> "+ SchemaCommon.BreakLine(rootvo.MessageName,2) + "</span></h5>");
			writer.WriteLine("<table class=MsoNormalTable border=1 cellspacing=0 cellpadding=0 ");
			writer.WriteLine(" style='border-collapse:collapse;border:solid black 0.5pt'>   ");
			writer.WriteLine(" <tr><td width=133 valign=top class=NameTittleStyle>"+ 
				"<p class=MsoNormal><b><span lang=EN-US>Domain ID</span></b></p></td>");
			writer.WriteLine("  <td width=407 valign=top class=DescriptionValue>" +
				" <p class=MsoNormal><span lang=EN-US>" + rootvo.DomainName + "</span></p></td></tr>");
			writer.WriteLine(" <tr><td width=133 valign=top class=NameTittleStyle>" +
				"<p class=MsoNormal><b><span lang=EN-US>Message Name</span></b></p></td>");
			writer.WriteLine("  <td width=407 valign=top class=DescriptionValue>" +
				"<p class=MsoNormal><span lang=EN-US>" + rootvo.MessageName + "</span></p></td></tr>");
			writer.WriteLine(" <tr><td width=133 valign=top class=NameTittleStyle>" +
				"<p class=MsoNormal><b><span lang=EN-US>Type</span></b></p></td>");
			writer.WriteLine("  <td width=407 valign=top class=DescriptionValue>  ");
			writer.WriteLine("  <p class=MsoNormal><span lang=EN-US>" + rootvo.SchemaTypeName);
			//if has ref then will have back to (See Section xx)
			strsecno = this.GetTypeNameSectionNo(rootvo.SchemaTypeName);
			// A link is written only when the type holds a real number, not null, empty or the
			// "-1" marker.
			if(strsecno != null && strsecno != string.Empty && strsecno != "-1")
			{
				writer.WriteLine("  (See Section </span><u><span   ");
				writer.WriteLine(@"  lang=EN-US style='color:blue'><a href='#"+strsecno+"'>"
					+ strsecno + "</a></span></u><span lang=EN-US>)</span></p></td></tr> ");
			}
			else
				writer.WriteLine("  </span></p></td></tr> ");
			writer.WriteLine(" <tr><td width=133 valign=top class=NameTittleStyle>" +
				"<p class=MsoNormal><b><span lang=EN-US>Description</span></b></p></td>  ");
			writer.WriteLine("  <td width=407 valign=top class=DescriptionValue>" +
				"<p class=MsoNormal><span lang=EN-US>" + basevo.DocumentElementVo.Description + "</span></p></td></tr>");
			writer.WriteLine("</table> ");
		}
		#endregion

#region ComplexTypeTitle
		/// <summary>
		/// Writes one row of a type's element table. A named element shows its type, linked to the
		/// slot's section; a reference element shows its description, namespace, prefix and, when
		/// one is known, the schema file. The secno argument is replaced by the slot's own number.
		/// </summary>
		private void GenerateComplexTypeTittle(TextWriter writer, ComplexTypeVo cmpvo, string secno, SchemaBaseInfoVo basevo)
		{
			if(cmpvo == null) return;
			if(cmpvo.ElementName != null)
			{
				secno = this.GetTypeNameSectionNo(cmpvo.GetSequenceSecNoKey());
				writer.WriteLine("<tr><td width=133 valign=top class=NameValueStyle>");
				writer.WriteLine("<p class=MsoNormal><span lang=EN-US>" + SchemaCommon.BreakLine(cmpvo.ElementName,1) + "</span></p></td>");
				writer.WriteLine("<td width=407 valign=top class=DescriptionValue>");
				writer.WriteLine("<p class=MsoNormal><span lang=EN-US>"
					+SchemaCommon.BreakLine(cmpvo.SchemaTypeName,2));
				if(secno != "-1" && secno != null)
				{
					writer.WriteLine("(See Section </span><u><span  lang=EN-US style='color:blue'>" 
						+ @"<a href=#" + secno +">" + secno+@"</a></span></u><span lang=EN-US>)</span></p>  </td></tr>");
				}
				else
					writer.WriteLine("</span></p></td></tr>");
			}
			else if(cmpvo.ElementRefName != null) //Element ref
			{
				writer.WriteLine("<tr><td width=133 valign=top class=NameValueStyle>");
				writer.WriteLine("  <p class=MsoNormal><span lang=EN-US>"+cmpvo.ElementRefName+"</span></p></td>");
				writer.WriteLine("<td width=407 valign=top class=DescriptionValue>");
				writer.WriteLine("<p class=MsoNormal><span lang=EN-US>"+cmpvo.Description+"</span></p>");
				writer.WriteLine("<p class=MsoNormal><span lang=EN-US>Namespace: "+
					@"<a href='"+cmpvo.ElementRefNameSpace+@"'>"+cmpvo.ElementRefNameSpace+@"</a></span></p>");
				writer.WriteLine(@"<p class=MsoNormal><span lang=EN-US>Namespace Prefix:"
					+ basevo.GetNameSpace(cmpvo.ElementRefNameSpace)+@"</span></p>");
				string strSchemaLocation = basevo.GetIncludeSchemaLocation(cmpvo.ElementRefNameSpace);
				if(strSchemaLocation != null && strSchemaLocation != string.Empty)
					writer.WriteLine(@"<p class=MsoNormal><span lang=EN-US>Schema Filename: "
						+ strSchemaLocation + @"</span></p></td></tr>");
				else
					writer.WriteLine(@"</td></tr>");
			}
		}
#endregion

#region ComplexTypeDetail
		/// <summary>
		/// Writes the detail table for one element or simple-content type: name, type, occurrence,
		/// facets, any code list, and attributes for SchemaType 9 or 10. Nothing is written when
		/// ElementName is null.
		/// </summary>
		private void GenerateComplexTypeDetail(TextWriter writer, ComplexTypeVo cmpvo, SchemaBaseInfoVo basevo)
		{
			string strsecno = this.GetTypeNameSectionNo(cmpvo.ElementName);
			if(cmpvo.ElementName != null)
			{
				writer.WriteLine("<table class=MsoNormalTable border=1 cellspacing=0 cellpadding=0" +
					" style='border-collapse:collapse;border:solid black 0.5pt'>");
				writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle>" +
					"<p class=MsoNormal><b><span lang=EN-US>Element Name</span></b></p></td>");
				writer.WriteLine("<td width=407 colspan=2 valign=top class=DescriptionValue>");
				writer.WriteLine("<p class=MsoNormal><span lang=EN-US>" + SchemaCommon.BreakLine(cmpvo.ElementName,2) + "</span></p></td></tr>");

				writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle>" +
					"<p class=MsoNormal><b><span lang=EN-US>Type</span></b></p></td>");
				writer.WriteLine("<td width=407 colspan=2 valign=top class=DescriptionValue>");

				strsecno = this.GetTypeNameSectionNo(cmpvo.SchemaTypeName);
				// When the type has no real section, its description and base type are written
				// inline; otherwise a link to the type's own section replaces them.
				if(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strsecno) || string.Equals(strsecno,"-1"))
				{
					writer.WriteLine(@"<p class=MsoNormal><span lang=EN-US>"+
						SchemaCommon.BreakLine(cmpvo.SchemaTypeName,2)+@"</span></p></td></tr>");
					//description for complex type
					writer.WriteLine(@"<tr> <td width=133 valign=top class=NameTittleStyle><p class=MsoNormal><b><span lang=EN-US>Description</span></b></p></td>");
					writer.WriteLine(@"<td width=407 colspan=2 valign=top class=DescriptionValue>");
					writer.WriteLine(@"<p class=MsoNormal><span lang=EN-US>"+cmpvo.Description+@"</span></p></td></tr>");

					writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle>" +
						"<p class=MsoNormal><b><span lang=EN-US>Base Type</span></b></p></td>");
					writer.WriteLine("<td width=407 colspan=2 valign=top class=DescriptionValue>");

					strsecno = this.GetTypeNameSectionNo(cmpvo.RestrictionBaseTypeName);
					// The base type line is written only when the base has a real section number;
					// otherwise the Base Type cell is left without text.
					if(strsecno != null && strsecno != string.Empty && strsecno != "-1")
						writer.WriteLine(@"<p class=MsoNormal><span lang=EN-US>"+cmpvo.RestrictionBaseTypeName+@" (See Section </span><u><a href=#"
							+strsecno+@">"+strsecno+@")</a></p></td></tr>");
				}
				else
				{
						writer.WriteLine(@"<p class=MsoNormal><span lang=EN-US>"+cmpvo.SchemaTypeName+@"</span>"
							+" (See Section <a href=#"+strsecno+@">"+strsecno+@")</a></p></td></tr>");
				}

				writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle>" +
					"<p class=MsoNormal><b><span lang=EN-US>Restriction</span></b></p></td>");
				writer.WriteLine("<td width=407 colspan=2 valign=top class=DescriptionValue>");
				// Occurrence is printed as min..max, for example 0..unbounded.
				if(cmpvo.MinOccurs != null && cmpvo.MaxOccurs != null)
				{
					writer.WriteLine("<p class=MsoNormal><span lang=EN-US>"+
						"occurrence: "+cmpvo.MinOccurs+".."+cmpvo.MaxOccurs+"</span></p>");
				}
				if(cmpvo.RestrictionFactCount > 0)
				{
					Hashtable factvalues=null;
					string restrictName=null;
					bool haveCodeList=false;
					int rFactIndex=-1;
					string tempstr=null;
					for(int j=0; j < cmpvo.RestrictionFactCount;j++) 
					{
						restrictName=cmpvo.GetRestrictionFactName(j);
						factvalues=cmpvo.GetRestrictionFacts(restrictName);
						if(factvalues != null)
						{
							tempstr=null;
							// Values are stored under integer keys counting from 0 and are joined
							// in facet order, as in "A, B, C"; missing keys are skipped.
							for(int k=0; k < factvalues.Count;k++)
								if(factvalues.Contains(k))
									if(tempstr==null)
										tempstr=(string)factvalues[k];
									else
										tempstr=tempstr+", "+(string)factvalues[k];
							if(tempstr != null)
								writer.WriteLine(@"<p class=MsoNormal><span lang=EN-US>"+restrictName+":"+tempstr+"</span></p>");
							// The position of the enumeration facet is kept so its values can be
							// reused for the code table below.
							if(restrictName==SchemaConstant.CODELIST_ENUMERATION_FACT_NAME)
							{
								haveCodeList=true;
								rFactIndex = j;
							}
						}
					}
					string strPrefixNodeName = cmpvo.CodeListPrefixNodeName;
					// Without a path from SetRootElementIndex, the prefix is looked up in basevo
					// by the element name.
					if(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strPrefixNodeName))
						strPrefixNodeName = basevo.GetPrefixNameByType(cmpvo.ElementName);
					// The code table is written only when there is an enumeration, a loaded code
					// list, and code values for this node.
					if(haveCodeList && basevo.CodeList != null && basevo.IsExistCodeValue(strPrefixNodeName))
					{
						restrictName=cmpvo.GetRestrictionFactName(rFactIndex);
						factvalues=cmpvo.GetRestrictionFacts(restrictName);
						// The main table is closed so the code table stands apart; the
						// "</table><tr><td>" written after it gives the following "</td></tr>" an
						// opening to pair with.
						writer.WriteLine("</td></tr></table><span>Code list for the data element:<span>");
						writer.WriteLine("<table class=MsoNormalTable border=1 cellspacing=0 cellpadding=0" +
							" style='border-collapse:collapse;border:solid black 0.5pt'>");
						writer.WriteLine(@"<tr><td width=200 valign=top class=NameTittleStyle><p class=MsoNormal><b><span lang=EN-US>Code</span></b></p></td>");
						writer.WriteLine(@"<td width=340 valign=top class=DescriptionValue><p class=MsoNormal><b>Description</b></p></td></tr>");
						for(int k=0; k < factvalues.Count;k++)
						{		
							if(factvalues.Contains(k))
							{
								tempstr = (string)factvalues[k];
								string codeDescription = basevo.GetCodeValue(strPrefixNodeName,tempstr);
								// Codes that have no description are left out of the table.
								if(codeDescription != null)
								{
									writer.WriteLine(@"<tr><td width=200 valign=top class=NameTittleStyle><p class=MsoNormal><span lang=EN-US>"+tempstr+@"</span></p></td>");
									writer.WriteLine(@"<td width=340 valign=top class=DescriptionValue><p class=MsoNormal>"+codeDescription+@"</p></td></tr>");
								}
							}
						}
						writer.WriteLine(@"</table><tr><td>");
					}
				}
				writer.WriteLine("</td></tr>");

				//for restrction attributes
				if(cmpvo.SchemaType == 9)
				{
					XmlSchemaObjectCollection attrs=cmpvo.RestrictionAttributes;
					if(attrs != null && attrs.Count > 0)
					{
						for (int h=0; h < attrs.Count; h++) 
						{
							if(attrs[h] is XmlSchemaAttribute)
							{
								XmlSchemaAttribute ph=(XmlSchemaAttribute)attrs[h];
								// Each attribute gets its own Attributes label, spanning its four
								// rows: Name, Type, Use and Default.
								writer.WriteLine("<tr><td width=133 rowspan=4 valign=top class=NameTittleStyle>" +
									"<p class=MsoNormal><b><span lang=EN-US>Attributes</span></b></p></td>");
								writer.WriteLine("<td width=107 valign=top class=AttributeNameStyle><p class=MsoNormal>" +
									"<b><span lang=EN-US>Name</span></b></p></td>");
								writer.WriteLine("<td width=300 valign=top class=AttributeValueStyle><p class=MsoNormal>" +
									"<span lang=EN-US>" + ph.Name + "</span></p></td></tr>");
								string phtype=string.Empty;
								if(ph.SchemaTypeName.Name != null &&ph.SchemaTypeName.Name != string.Empty)
									phtype = ph.SchemaTypeName.Name;
								else	if(ph.SchemaType != null && ph.SchemaType.Content != null && ph.SchemaType.Content is XmlSchemaSimpleTypeRestriction) 
								{
									XmlSchemaSimpleTypeRestriction phrestrict=(XmlSchemaSimpleTypeRestriction)ph.SchemaType.Content;
									phtype = phrestrict.BaseTypeName.Name;
								}
								writer.WriteLine("<tr><td width=107 valign=top class=AttributeNameStyle><p class=MsoNormal>" +
									"<b><span lang=EN-US>Type</span></b></p></td>");
								writer.WriteLine("<td width=300 valign=top class=AttributeValueStyle><p class=MsoNormal>" +
									"<span lang=EN-US>" + phtype + "</span></p></td></tr>");
								writer.WriteLine("<tr><td width=107 valign=top class=AttributeNameStyle>" +
									"<p class=MsoNormal><b><span lang=EN-US>Use</span></b></p></td>");
								writer.WriteLine("<td width=300 valign=top class=AttributeValueStyle>"+
									"<p class=MsoNormal><span lang=EN-US>" + ph.Use.ToString() + "</span></p> </td></tr>");
								writer.WriteLine("<tr><td width=107 valign=top class=AttributeNameStyle>"+
									"<p class=MsoNormal><b><span lang=EN-US>Default</span></b></p></td>");
								writer.WriteLine("<td width=300 valign=top class=AttributeValueStyle>"+
									"<p class=MsoNormal><span lang=EN-US>" + ph.DefaultValue + "</span></p> </td></tr>");
							}
						}
					}
				}
				//for extent type
				if(cmpvo.SchemaType == 10)
				{
					XmlSchemaObjectCollection attrs=cmpvo.ExtensionAttributes;
					if(attrs != null && attrs.Count > 0)
					{
						for (int h=0; h < attrs.Count; h++) 
						{
							if((attrs[h] is XmlSchemaAttribute))
							{
								XmlSchemaAttribute ph=(XmlSchemaAttribute)attrs[h];
								writer.WriteLine("<tr><td width=133 rowspan=4 valign=top class=NameTittleStyle>" +
									"<p class=MsoNormal><b><span lang=EN-US>Attributes</span></b></p></td>");
								writer.WriteLine("<td width=107 valign=top class=AttributeNameStyle><p class=MsoNormal>" +
									"<b><span lang=EN-US>Name</span></b></p></td>");
								writer.WriteLine("<td width=300 valign=top class=AttributeValueStyle><p class=MsoNormal>" +
									"<span lang=EN-US>" + ph.Name + "</span></p></td></tr>");
								string phtype=string.Empty;
								// Unlike the restriction case, an extension attribute with an
								// inline type shows an empty type.
								if(ph.SchemaTypeName.Name != null && ph.SchemaTypeName.Name != string.Empty)
									phtype = ph.SchemaTypeName.Name;
								writer.WriteLine("<tr><td width=107 valign=top class=" +
									"AttributeNameStyle><p class=MsoNormal><b><span lang=EN-US>Type</span></b></p></td>");
								writer.WriteLine("<td width=300 valign=top class=AttributeValueStyle><p class=MsoNormal>" +
									"<span lang=EN-US>" + phtype + "</span></p></td></tr>");
								writer.WriteLine("<tr><td width=107 valign=" +
									"top class=AttributeNameStyle><p class=MsoNormal><b><span lang=EN-US>Use</span></b></p></td>");
								writer.WriteLine("<td width=300 valign=top class=AttributeValueStyle><p class=MsoNormal>" +
									"<span lang=EN-US>" + ph.Use.ToString() + "</span></p> </td></tr>");
								writer.WriteLine("<tr><td width=107 valign=" +
									"top class=AttributeNameStyle><p class=MsoNormal><b><span lang=EN-US>Default</span></b></p></td>");
								writer.WriteLine("<td width=300 valign=top class=AttributeValueStyle><p class=MsoNormal>" +
									"<span lang=EN-US>" + ph.DefaultValue + "</span></p> </td></tr>");
							}
						}
					}
				}
				writer.WriteLine(@"</table>");

			}
		}

		//for XmlSchemaSimpleType
		private void GenerateSimpleType(TextWriter writer, ComplexTypeVo cmpvo, string secno,
			SchemaBaseInfoVo basevo)
		{
			//write section no name and link
			writer.WriteLine("<h5><a name='"+ secno +"'><span lang=EN-US>" + secno + "  " +cmpvo.ElementName + "</span></a></h5>");
			// A simple type gets a two-row table with its name and its base type; the secno
			// argument serves as both anchor and heading number.
			writer.WriteLine("<table class=MsoNormalTable border=1 cellspacing=0 cellpadding=0" +
				" style='border-collapse:collapse;border:solid black 0.5pt'>");
			writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle><p class=MsoNormal><b>");
			writer.WriteLine("<span lang=EN-US>Simple Type Name</span></b></p></td>");
			writer.WriteLine("<td width=407 valign=top class=DescriptionValue><p class=MsoNormal>");
			writer.WriteLine("<span lang=EN-US> " + cmpvo.ElementName + "</span></p></td></tr>");
			writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle><p class=MsoNormal><b>");
			writer.WriteLine("<span lang=EN-US>Restriction</span></b></p></td>");
			writer.WriteLine("<td width=407 valign=top class=DescriptionValue><p class=MsoNormal>");
			writer.WriteLine("<span lang=EN-US> Base: " + cmpvo.RestrictionBaseTypeName +"</span></p></td></tr>");
			writer.WriteLine("</table>");
		}
		#endregion

		/// <summary>
		/// Writes display group intRootElementIndex of basevo: the Complex Types heading when the
		/// group belongs to a document element, then each key in display order. A sequence gets an
		/// element table followed by a Child Elements part with a detail table for each named
		/// child. A plain ComplexTypeVo goes to GenerateSimpleType or GenerateComplexTypeDetail,
		/// depending on ElementType.
		/// </summary>
		private void GenerateComplexType(TextWriter writer, int intRootElementIndex,
			SchemaBaseInfoVo basevo)
		{
			DisplayOrderVo order = null;
			string key = null;
			string secno = null;
				order = basevo.GetDisplayOrderVo(intRootElementIndex);
				
				// A group without a display order writes nothing, not even its heading.
				if(order == null) return;
			key = basevo.DocumentElementVo.GetKey(intRootElementIndex - 1);
			// Groups beyond the document elements find no key here, so they get no Complex Types
			// heading of their own.
			if(key != null)
			{
				writer.WriteLine(@"<p class=MsoNormal><span lang=EN-US>&nbsp;</span></p><b><span lang=EN-US style='font-size:14.0pt;line-height:156%;font-family:Arial'>");
				writer.WriteLine(@"<brclear=all style='page-break-before:always'></span></b><h4><span lang=EN-US>" + basevo.GetRootPrefixSectionNo(intRootElementIndex) + @"2 Complex Types</span></h4>");

			}
			for(int i=0; i< order.Count; i++)
			{
				key = order.GetOrderKey(i);
				if(key != null)
				{
					secno = this.GetTypeNameSectionNo(key);
					object tempobj =basevo.GetItem(key);
					if(tempobj is SchemaSequenceVo)
					{ 
						SchemaSequenceVo tempSeqvo = (SchemaSequenceVo) tempobj;
						//write section no name and link
						writer.WriteLine(@"<h5><a name='"+secno+@"'><span lang=EN-US>" + SchemaCommon.BreakLine(secno+"  "+key,5) + "</span></a></h5>");
						writer.WriteLine("<table class=MsoNormalTable border=1 cellspacing=0 cellpadding=0 style='border-collapse:collapse;border:solid black 0.5pt'>");
						writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle><p class=MsoNormal><b>");
						writer.WriteLine("<span lang=EN-US>Complex Type Name</span></b></p></td>");
						writer.WriteLine("<td width=407 valign=top class=DescriptionValue><p class=MsoNormal>");
						writer.WriteLine("<span lang=EN-US> " + key + "</span></p></td></tr>");
						writer.WriteLine(" <tr><td width=133 valign=top class=NameTittleStyle>");
						writer.WriteLine("<p class=MsoNormal><b><span lang=EN-US>Description</span></b></p></td>");
						writer.WriteLine("<td width=407 valign=top class=DescriptionValue>");
						writer.WriteLine("<p class=MsoNormal><span lang=EN-US>" + tempSeqvo.Description + "</span></p></td></tr>");
						writer.WriteLine("<tr><td width=133 valign=top class=NameTittleStyle>");
						writer.WriteLine("<p class=MsoNormal align=center style='text-align:center'><b>" 
							+"<span  lang=EN-US>Element</span></b></p></td>");
						writer.WriteLine("<td width=407 valign=top class=DescriptionTittleStyle>");
						writer.WriteLine("<p class=MsoNormal align=center style='text-align:center'><b>"
							+ "<span  lang=EN-US>Type</span></b></p></td></tr>");
						for (int j = 0; j < tempSeqvo.SchemaSeqCount; ++j) 
						{
							ComplexTypeVo tempcomplexTypeVo = (ComplexTypeVo)tempSeqvo.GetSeqElement(j);
							this.GenerateComplexTypeTittle(writer, tempcomplexTypeVo, secno, basevo);
						}
						writer.WriteLine("</table>");
						//write child element
						writer.WriteLine("<p class=MsoNormal><span lang=EN-US>&nbsp;</span></p>");
						secno = this.GetTypeNameSectionNo(key);
						// The anchor secno.1 matches the numbers SetComplexTypeSectionNo gave the
						// children, so 2.3.1 stands above child 2.3.1.2.
						writer.WriteLine("<h6><a name='"+secno+".1'><span lang=EN-US>"+secno
							+ ".1 Child Elements</span></a></h6>");
						int refcount = 0,child_ele_count = 0;
						for (int j = 0; j < tempSeqvo.SchemaSeqCount; ++j)
						{
							ComplexTypeVo tempcomplexTypeVo = (ComplexTypeVo)tempSeqvo.GetSeqElement(j);
							if(tempcomplexTypeVo == null) continue;
							secno = this.GetTypeNameSectionNo(tempcomplexTypeVo.GetSequenceSecNoKey());
							//write childelement
							if(tempcomplexTypeVo.ElementName != null && tempcomplexTypeVo.ElementName != string.Empty)
							{
								child_ele_count = child_ele_count + 1;
								writer.WriteLine(@"<p class=MsoHeading7><a name='"+secno+@"'>"+
									"<span lang=EN-US>"+ secno +"</span></a> " + tempcomplexTypeVo.ElementName + "</span></p>");
								GenerateComplexTypeDetail(writer , tempcomplexTypeVo,basevo);
							}
							else if(tempcomplexTypeVo.ElementRefName != null && tempcomplexTypeVo.ElementRefName != string.Empty)
								refcount = refcount + 1;
						}
						// Reference children have no detail table of their own, so a type that
						// holds only references gets a note instead.
						if(child_ele_count == 0 && refcount != 0)
							writer.WriteLine("<p class=MsoHeading7>All are reference elements, no child element.</p>");
					}
					if(tempobj is ComplexTypeVo)
					{
						ComplexTypeVo cmpvo = (ComplexTypeVo)tempobj;
						secno = this.GetTypeNameSectionNo(cmpvo.ElementName);
						// ElementType 3 was set by CheckSimpleType for global simple types.
						if(cmpvo.ElementType == 3)
							GenerateSimpleType(writer, cmpvo, secno, basevo);
                        else
                        {
                            //write section no name and link
                            writer.WriteLine("<h5><a name='" + secno + "'><span lang=EN-US>" + secno + "  " + cmpvo.ElementName + "</span></a></h5>");
                            GenerateComplexTypeDetail(writer, cmpvo, basevo);
                        }
					}
				}
			}
		}	
		#endregion
	}
}
