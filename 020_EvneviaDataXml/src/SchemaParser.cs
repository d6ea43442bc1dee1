/*
 * Loads an XSD file, compiles it, and turns its top-level elements into a tree of SchemaInstance
 * nodes. That tree can then be filled into a ValueInstance tree in one of two ways: from the
 * schema alone, which creates only the children with MinOccur above zero, or from an XmlDocument,
 * which copies text and attributes from matching nodes. During compilation, schema errors pass
 * through EvneviaXmlValidationHandler, which ignores the kinds that MineNor marks as special and
 * throws the rest. FindRootElements needs a compiled schema, such as the one GetSchema returns.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

using Common.ExceptionHelper;
using Common.LoggerHelper;
using Evnevia.Data.Xml.AttributeValues;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;
using MineNor;
using log4net;


namespace Evnevia.Data.Xml
{
	public partial class SchemaParser
	{
		private static ILog iLog = LogManager.GetLogger (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		public SchemaParser()
		{
		}

		/// <summary>
		/// Limit used by CheckRepeat, which stops counting once its count reaches this value.
		/// </summary>
		public static int Depth = 1;

		/// <summary>
		/// get the Xml Schema instance from the given Schema File
		/// </summary>
		/// <param name="strSchemaFile"></param>
		/// <returns>the Xml Schema instance from the given Schema File</returns>
		public static XmlSchema GetSchema (string strSchemaFile)
		{
			FileStream fs = null;
			try
			{
				fs = File.OpenRead (strSchemaFile);

				XmlSchema complexSchema= XmlSchema.Read (fs, null); 

				System.String pathSchema = System.IO.Directory.GetCurrentDirectory();
				// The working directory is switched to the schema's folder only for the compile,
				// so relative paths met while compiling resolve against that folder. The finally
				// block restores the old directory even when the compile throws.
				System.IO.Directory.SetCurrentDirectory(new FileInfo(strSchemaFile).DirectoryName);
				try
				{
					complexSchema.Compile(new ValidationEventHandler(EvneviaXmlValidationHandler));
				}
				finally
				{
					System.IO.Directory.SetCurrentDirectory(pathSchema);
				}

				fs.Close ();

                return complexSchema;
			}
			catch (Exception ex)
			{
				// Closes the stream on any failure before the exception is passed on to the
				// caller.
				if (fs != null)
					fs.Close ();

				throw ex;
			}
		}

		private static void EvneviaXmlValidationHandler(object sender, ValidationEventArgs args)
		{
			try
			{
				// Errors that MineNor flags as special are ignored; any other error is logged and
				// thrown, which aborts Compile. The catch below logs the same error again before
				// rethrowing it.
				if (args != null && args.Exception != null && !MineNor.CommonEvneviaXsdXmlValidator.IsEvneviaSpecialXmlHandleException(args.Exception))
				{
					string sMessage = string.Format("{0}\r\n{1}",
						args.Message,
						ExceptionMessageHelper.PrepareTracingExceptionMessage(args.Exception)
						);
					Log4NetHelper.WriteExceptionLog(iLog, sMessage, MethodBase.GetCurrentMethod().Name);
					throw (args.Exception);
				}
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
				throw (ex);
			}
			return;
		}

		/// <summary>
		/// Find all the root schema definitions which are using XmlSchemaElement in the given Xml Schema
		/// </summary>
		/// <param name="schema"></param>
		/// <returns>all the root schema elements which are using XmlSchemaElement</returns>
		public static ArrayList FindRootElements (XmlSchema schema)
		{
			// XmlSchema.Elements is filled only by compilation, so an uncompiled schema always
			// ends in the exception. Items is walked in document order, which means the roots list
			// follows the order of declarations in the file.
			if (schema.Elements.Count > 0)
			{
				ArrayList roots = new ArrayList();

				XmlSchemaObject schemaObject;
				XmlSchemaObjectEnumerator schemaEnumerator = schema.Items.GetEnumerator();

				while (schemaEnumerator.MoveNext())
				{
					schemaObject = schemaEnumerator.Current;
					if (schemaObject is XmlSchemaElement)
						roots.Add (schemaObject);
				}//while

				if (roots.Count > 0)
					return roots;

			}//if
			throw new Exception ("No root element is found");
			
		}//method


		/// <summary>
		/// Get the schema instance from the given root XmlSchemaElement
		/// </summary>
		/// <param name="element"></param>
		/// <returns>the schema instance from the given root XmlSchemaElement</returns>
		public static SchemaInstance BuildRootSchema (XmlSchemaElement element, SchemaStructure structure)
		{
			// A root is built with a null parent, so SetInstance attaches it to nothing.
			return BuildSchemaInstance (null, element, structure);
		}

		/// <summary>
		/// Build the detail XML Schema instance by the given the instanceParent and XmlSchemaElement element 
		/// </summary>
		/// <param name="instanceParent"></param>
		/// <param name="element"></param>
		/// <returns></returns>
		public static SchemaInstance BuildSchemaInstance (SchemaInstance instanceParent, XmlSchemaElement element, SchemaStructure structure)
		{
			if (element == null)
				return null;

			SchemaInstance instanceNow = null;

			try
			{
				// ElementType is a compiled value: a complex type, a simple type, or a built-in
				// datatype, and the last of these falls through to BaseTypeInstance.
				if (element.ElementType is XmlSchemaComplexType)
				{
					XmlSchemaComplexType complexType = (XmlSchemaComplexType) element.ElementType;

					if (complexType.Particle != null)
					{
						// An xs:any particle becomes an AnyInstance and gets no children.
						if (complexType.Particle is XmlSchemaAny)
						{
							instanceNow = new AnyInstance();
						}
						else
						{
							instanceNow = new ComplexInstance();
							SetInstance (instanceParent, instanceNow, element, structure);

							// The particle is cast to a group (sequence, choice or all); any other
							// kind of particle makes the cast throw. The early return matters
							// because SetInstance has already run, and reaching the call below
							// would add this instance to its parent a second time.
							BuildChildSchema ((XmlSchemaGroupBase)complexType.Particle, instanceNow, structure);
							
							return instanceNow;

						}

					}
					else
					{
						// Without a particle, simple content gives a SimpleContentInstance, and an
						// empty or complex content model gives a ComplexInstance with no children.
						if (complexType.ContentModel is XmlSchemaSimpleContent)
							instanceNow = new SimpleContentInstance();
						else
							instanceNow = new ComplexInstance();
					}

				}
				else if (element.ElementType is XmlSchemaSimpleType)
				{
					instanceNow = new SimpleTypeInstance();
				}
				else
				{
					instanceNow = new BaseTypeInstance();
				}
				SetInstance (instanceParent, instanceNow, element, structure);
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
				throw (ex);
			}

			return instanceNow;
		}

		/// <summary>
		/// Setup the related schema instance with the given sequence item
		/// <param name="instanceParent"></param>
		/// <param name="instance"></param>
		/// <param name="element"></param>
		/// <param name="structure"></param>
		/// </summary>
		public static void SetInstance (SchemaInstance instanceParent, SchemaInstance instance, XmlSchemaElement element, SchemaStructure structure)
		{
			// Links the instance to its parent in both directions and copies the element's name,
			// declaration and type into it. A referenced element has no Name, so its QualifiedName
			// supplies the name instead.
			if (instance == null)
				return;

			if (instanceParent != null)
				instanceParent.ChildInstances.Add (instance);

			instance.ParentInstance = instanceParent;

			if (element.Name != null)
				instance.Name = element.Name;
			else
				if (element.QualifiedName != null)
					instance.Name = element.QualifiedName.Name;

			instance.BaseType = element;
			instance.RefType = element.ElementType;

			instance.SetInfo (element);

			instance.SchemaStructure = structure;
		}

		/// <summary>
		/// Walks up the ancestors, starting at instanceParent itself, and counts those named
		/// strName; the walk stops at the root or as soon as the count equals Depth. With Depth 1
		/// and iTime 0, a parent named strName raises the count to 1 and the next call returns 1.
		/// When no ancestor matches, the walk returns 0 at the root.
		/// </summary>
		public static int CheckRepeat (SchemaInstance instanceParent, String strName, int iTime)
		{
			if (iTime == Depth)
				return iTime;

			if (instanceParent == null)
				return iTime;

			if (instanceParent.Name == strName)
				iTime ++;

			return CheckRepeat (instanceParent.ParentInstance, strName, iTime);
		}


		public static XmlDocument GetXmlDocument (String strXmlFile)
		{			
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			// With no resolver set, an external DTD or entity is not fetched.
			doc.Load (strXmlFile);
			return doc;
		}

		/// <summary>
		/// Builds a value tree from the schema alone: the root plus, recursively, each required
		/// child, each holding the default values of its attributes.
		/// </summary>
		public static ValueInstance GetRootValue (SchemaInstance instance)
		{
			ValueInstance valeRoot = BuildValue (instance);

			BuildChildValues (valeRoot, instance);

			return valeRoot;
		}

		public static ValueInstance GetRootValue (XmlDocument doc, SchemaInstance instance)
		{
			XmlNodeList nodes = doc.ChildNodes;
			XmlNode nodeRoot = null;
			// Only direct children of the document are checked, using a case-insensitive name
			// compare, and the last match wins. When nothing matches, nodeRoot stays null and
			// BuildValue returns null.
			foreach (XmlNode n in nodes)
			{
				if (n.Name.ToUpper () == instance.Name.ToUpper())
					nodeRoot = n;
			}

			ValueInstance valeRoot = BuildValue(nodeRoot, instance);

			BuildChildValues (nodeRoot, valeRoot, instance);

			return valeRoot;
		}

		public static void BuildChildValues (ValueInstance valueParent, SchemaInstance instanceParent)
		{
			ValueInstance valueInstance;
			foreach (SchemaInstance instance in instanceParent.ChildInstances)
			{
				// Children with MinOccur 0 are skipped together with their whole subtree, so the
				// result holds only the required skeleton.
				if (instance.MinOccur > 0)
				{
					valueInstance = BuildValue (instance);
					valueInstance.ParentValueInstance = valueParent;
					valueParent.ChildValues.Add (valueInstance);
				
					BuildChildValues (valueInstance, instance);

				}
			}
		}

		public static ValueInstance BuildValue (SchemaInstance instance)
		{
			// The schema instance decides which ValueInstance subclass is created. SchemaInstance
			// is set before CreateAttributeValues runs because that method reads the schema's
			// attributes.
			ValueInstance valueNow = instance.GetValueInstance();
			valueNow.Name = instance.Name;
			valueNow.SchemaInstance = instance;

			valueNow.CreateAttributeValues();

			return valueNow;
		}
		public static ValueInstance BuildValue (XmlNode node, SchemaInstance instance)
		{
			if (node == null)
				return null;

			ValueInstance valueNow = BuildValue(instance);
						
			// Only the first child counts, so text that follows a child element is not copied, and
			// an element as first child gives a null Value.
			if (node.FirstChild!= null && node.FirstChild.Value != null)
				valueNow.Value = node.FirstChild.Value;

			foreach (XmlAttribute att in node.Attributes)
			{
				// Attributes are matched by their full name, prefix included, for example
				// "xsi:schemaLocation". A name the schema does not declare is added as a String
				// attribute.
				if (valueNow.AttributeValues[att.Name] != null)
					valueNow.AttributeValues[att.Name].Value = att.InnerText;
				else
				{
					AttributeValue attVal = new AttributeValue();
					attVal.Key = att.Name;
					attVal.ValueType = typeof (String);
					valueNow.AttributeValues.Add (attVal);
					valueNow.AttributeValues[attVal.Key].Value = att.Value;
				}
			}

			return valueNow;
		} //method
	}
}
