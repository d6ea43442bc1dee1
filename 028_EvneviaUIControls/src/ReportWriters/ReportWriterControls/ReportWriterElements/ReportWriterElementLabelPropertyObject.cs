/*
 * Describes a label or image element of the report designer for the property grid and turns its
 * settings into CSS and XSL text. The Type value, LABEL_ELEMENT or IMAGE_ELEMENT, decides which
 * style pieces GetStyle and GetSize emit and, through GetProperties(Attribute[]), which property
 * categories the grid shows. Formatting, BaseType and the inherited schema path together produce
 * FunctionText, an XSL expression built by CreateFunction. The format choices come from the
 * language caption table split on '|', which FormatConverter also reads to fill the Formatting
 * drop-down. GetTemplateProperty and SetTemplateProperty copy this state to and from a
 * ReportWriterControlProperty. The file also holds a sizing controller that pins the top offset,
 * the painted start tag, and the converter that lists the two element types.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Evnevia.AppSettingConfiguration;
using LanguageCaptionHelper;

using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterElements
{
    /// <summary>
    /// ReportWriterElementLabelPropertyObject 的摘要描述。
    /// </summary>
    public class ReportWriterElementLabelPropertyObject : ReportWriterElementPropertyObject, ICustomTypeDescriptor
    {
        /// <summary>
        /// The two Type values this class reacts to; ReportWriterElementTypeEditor offers exactly
        /// these in its list. With any other Type, GetStyle returns an empty string and GetSize
        /// emits only the width.
        /// </summary>
        public const string LABEL_ELEMENT = "Label Element";
        public const string IMAGE_ELEMENT = "Image Element";
        /// <summary>
        /// Cleared after the Formatting getter picks its default once. It is never set back to true
        /// here, so if Formatting is later cleared to empty, the getter does not fill it in again.
        /// </summary>
        private bool isFirst = true;

        /// <summary>
        /// Schema type name such as "date" or "int". It picks both the caption key for the format
        /// choices and the XSL function that CreateFunction wraps around the path.
        /// </summary>
        private string strBaseType = string.Empty;
        /// <summary>
        /// Cached result of CreateFunction. The Formatting setter and the getter's first default
        /// refresh it; SetTemplateProperty stores a saved value without rebuilding it.
        /// </summary>
        private string strFunctionText = string.Empty;
        private string strCurrentType = string.Empty;
		private string strFormatting = string.Empty;
        /// <summary>
        /// For labels this is emitted lower-cased as the CSS value, e.g. Center gives "TEXT-ALIGN:
        /// center".
        /// </summary>
        HorizontalAlignment align = HorizontalAlignment.Left;
        private string strImageFolder = string.Empty;

        public ReportWriterElementLabelPropertyObject(Control ctlParent)
            : base(ctlParent)
        {
        }

        /// <summary>
        /// Labels get inline display, hidden overflow with auto scrolling on both axes, font,
        /// block, size, position and text alignment; images get only block, size and position. The
        /// pieces are handed to the inherited GetStyle overload to be joined.
        /// </summary>
        public override string GetStyle()
        {
            string strRst = string.Empty;
            if (Type == LABEL_ELEMENT)
            {
                strRst = GetStyle("DISPLAY: inline; OVERFLOW: hidden; overflow-x:auto;overflow-y:auto;", GetFont(), GetBlockStyle(), GetSize(),
                    GetPosition(), "TEXT-ALIGN: " + align.ToString().ToLower());
            }
            else if (Type == IMAGE_ELEMENT)
            {
                strRst = GetStyle(GetBlockStyle(), GetSize(), GetPosition());
            }
            return strRst;
        }

        /// <summary>
        /// Width is emitted for every type. An image adds 10 + 6 = 16 to the height, so Height 50
        /// gives " WIDTH: …px; HEIGHT: 66px;", while a label uses Height as it is.
        /// </summary>
        public override string GetSize()
        {
            string strRst = string.Empty;
            strRst += " WIDTH: " + this.Width.ToString() + "px;";
            if (Type == LABEL_ELEMENT)
                strRst += " HEIGHT: " + Height.ToString() + "px;";
            else if (Type == IMAGE_ELEMENT)
                strRst += " HEIGHT: " + (Height + 10 + 6).ToString() + "px;";
            return strRst;
        }

		/// <summary>
		/// The getter has side effects. The first time it is read with Formatting empty and a
		/// caption found, it takes the first '|'-separated choice as the value and rebuilds
		/// FunctionText. For example, BaseType "int" reads key "reader_formatting_number", and
		/// "date" reads "reader_formatting_date".
		/// </summary>
		[TypeConverter(typeof(FormatConverter)),Browsable(true),Category("Format ")]
		public string Formatting
		{
			get
			{
				AppConfigSetting appInst = AppConfigSetting.GetInstance();
				string[] strValues = null;
				string szDateFormat = string.Empty;
				if(appInst!=null)
				{
                    // These ten names all share the "number" caption key. The same list is
                    // repeated in CreateFunction and three times in FormatConverter, so adding a
                    // numeric type means changing every copy.
                    if (strBaseType == "decimal" || strBaseType == "double" ||
                            strBaseType == "float" || strBaseType == "int" ||
                            strBaseType == "integer" || strBaseType == "long" ||
                            strBaseType == "short" || strBaseType == "unsignedInt" ||
                            strBaseType == "unsignedLong" || strBaseType == "unsignedShort")
				        szDateFormat = LanguageCaptionTool.GetLangTextMSG(appInst.LanguageCaptionDataTable, appInst.LanguageCode, appInst.ApplicationName,"reader_formatting_number");
                    else
				        szDateFormat = LanguageCaptionTool.GetLangTextMSG(appInst.LanguageCaptionDataTable, appInst.LanguageCode, appInst.ApplicationName,"reader_formatting_"+strBaseType);
				}
				// If there is no AppConfigSetting instance or the caption is empty, the stored
				// value is returned untouched. isFirst then stays true, so a later read can still
				// pick the default.
				if(szDateFormat!=string.Empty)
				{
					strValues = szDateFormat.Split('|');
					if(strFormatting == string.Empty && isFirst)
					{
						strFormatting = strValues[0];
						strFunctionText = CreateFunction();
						isFirst = false;
					}
				}
				return strFormatting;
			}
			set
			{
				// FunctionText is rebuilt at once. Setting an empty value turns it into the bare
				// prefixed path.
				strFormatting = value;
				string strFunction = CreateFunction();
				strFunctionText = strFunction;
			}
		}

        /// <summary>
        /// Read-only in the grid but writable from code; this class only stores it and copies it
        /// through the template methods.
        /// </summary>
        [Browsable(true),Category("Format "),ReadOnly(true)]
        public string CurrentType 
        {
            get
            {
                return strCurrentType;
            }
            set
            {
                strCurrentType = value;
            }
        }

        [ReadOnly(true), Category("Format "), Browsable(true)]
        public string BaseType
        {
            get
            {
                return strBaseType;
            }
            set
            {
                strBaseType = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; it is kept in step by the Formatting accessors.
        /// </summary>
        [Browsable(false), Category("Format ")]
        public string FunctionText
        {
            get
            {
                return strFunctionText;
            }
            set
            {
                strFunctionText = value;
            }
        }

        //two functions implement Formatting getter and setter
        private string ModifySchemaPath()
        {
            // Starts with the prefix and replaces every '/' in the inherited strSchemaPath with
            // "/n1:". For example, "Order/Date" becomes "/n1:Order/n1:Date", and an empty path
            // gives just "/n1:".
            string szReturnPath = "/n1:";
            foreach (char ws in strSchemaPath)
            {
                if (ws == '/')
                    szReturnPath += "/n1:";
                else
                    szReturnPath += ws;
            }

            return szReturnPath;
        }

        private string CreateFunction()
        {
            // Empty formatting returns the bare prefixed path. Date types and numeric types get
            // their wrapper functions. Any other base type with a non-empty format returns empty,
            // so FunctionText becomes empty.
            string szReturn = string.Empty;
            if (strFormatting == string.Empty)
            {
                szReturn = ModifySchemaPath();
				// This branch also writes the field itself. Both callers assign the return value
				// as well, so the field and the result match either way.
				strFunctionText = szReturn;
                return szReturn;
            }

            //format type string  example: wp:DateFormat(/n1:DATE,'YYYY/MM/DD')
            if (strBaseType == "date" || strBaseType == "time" || strBaseType == "dateTime")
            {
                string schemaPath = ModifySchemaPath();
                szReturn = "wp:DateFormat(" + schemaPath + ",'" + strFormatting + "')";
            }

            //format type float example: wp:FormatNumber(format-number(/n1:No1,'0.00'))
            else if (strBaseType == "decimal" || strBaseType == "double" || strBaseType == "float" || strBaseType == "int" ||
                strBaseType == "integer" || strBaseType == "long" || strBaseType == "short" || strBaseType == "unsignedInt" ||
                strBaseType == "unsignedLong" || strBaseType == "unsignedShort")
            {
                string schemaPath = ModifySchemaPath();
                szReturn = "wp:FormatNumber(format-number(" + schemaPath + ",'" + strFormatting + "'))";
            }

            return szReturn;
        }
        #region Label Type
        /// <summary>
        /// The value is kept in the inherited strType. The setter raises
        /// OnPropertyObjectValueChanged so listeners see the switch between label and image; the
        /// converter limits grid input to the two names.
        /// </summary>
        [TypeConverter(typeof(ReportWriterElementTypeEditor)), Category("Description"), ReadOnly(false)]
        public string Type
        {
            get
            {
                return strType;
            }
            set
            {
                strType = value;
                OnPropertyObjectValueChanged("Type", value);
            }
        }
        /// <summary>
        /// Edited with the standard folder picker; here it is only stored and copied through
        /// templates.
        /// </summary>
        [Category("Image"),EditorAttribute(typeof(System.Windows.Forms.Design.FolderNameEditor),
             typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageFolder
        {
            get
            {
                return strImageFolder;
            }
            set
            {
                strImageFolder = value;
            }
        }

        [Category("Alignment")]
        public HorizontalAlignment TextAlignment
        {
            get
            {
                return align;
            }
            set
            {
                // Only a Label content control accepts the change. Otherwise the new value is
                // dropped and align keeps its old value. Each choice maps to the top row of
                // ContentAlignment.
                if (contentControl is Label)
                {
                    Label lb = (Label)contentControl;
                    align = value;
                    if (align == HorizontalAlignment.Left)
                        lb.TextAlign = ContentAlignment.TopLeft;
                    else if (align == HorizontalAlignment.Center)
                        lb.TextAlign = ContentAlignment.TopCenter;
                    else if (align == HorizontalAlignment.Right)
                        lb.TextAlign = ContentAlignment.TopRight;
                }
            }
        }
        #endregion

        #region Template Processing Method
        /// <summary>
		/// Template Processing Method
		/// flatter the data object
		/// 将数据对象压平，也主要是针对本组件特有的属性
		/// </summary>
		/// <returns></returns>
		public override ReportWriterControlProperty GetTemplateProperty()
		{
			// Extends the base snapshot with the label-specific fields. ParentControl is cast to
			// ReportWriterElementLabel, so this object must belong to one. The element text is
			// read from the start tag only.
			ReportWriterControlProperty rnp = base.GetTemplateProperty();
			rnp.ReportWriterElementLabelProperty = new ReportWriterElementLabelProperty();
			rnp.ReportWriterElementLabelProperty.Type = this.Type;
			rnp.ReportWriterElementLabelProperty.ElementText = ((ReportWriterElementLabel)ParentControl).ElementStartTag.Text;
			rnp.ReportWriterElementLabelProperty.ImageFolder = ImageFolder;
			rnp.ReportWriterElementLabelProperty.TextAlignment = TextAlignment.ToString();

			rnp.baseType = strBaseType;
			rnp.currenType = strCurrentType;
			rnp.formatting = strFormatting;
			rnp.functionText = strFunctionText;
		
			return rnp;
		}

		/// <summary>
		/// Template Processing Method
		/// set the property set from data store to template data base with same object 
		/// 根据数据参数，设定本模块所有属性，这也主要是针对供本组件特有的属性
		/// </summary>
		/// <param name="property"></param>
		public override void SetTemplateProperty(ReportWriterControlProperty property)
		{
			// Type goes through its setter so the change event fires, and one saved text is
			// written to both tags. The four format fields are assigned last and directly, so the
			// saved FunctionText is kept rather than rebuilt, and isFirst is left unchanged.
			base.SetTemplateProperty(property);
			this.Type = property.ReportWriterElementLabelProperty.Type;
			((ReportWriterElementLabel)ParentControl).ElementStartTag.Text = property.ReportWriterElementLabelProperty.ElementText;
			((ReportWriterElementLabel)ParentControl).ElementEndTag.Text = property.ReportWriterElementLabelProperty.ElementText;
			this.ImageFolder = property.ReportWriterElementLabelProperty.ImageFolder;
			// The alignment name is parsed ignoring case. A name that is not a HorizontalAlignment
			// member makes Enum.Parse throw.
			this.TextAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment),property.ReportWriterElementLabelProperty.TextAlignment,true);

			strBaseType = property.baseType;
			strCurrentType = property.currenType;
			strFormatting = property.formatting;
			strFunctionText = property.functionText;

		}
		#endregion

		#region ICustomTypeDescriptor

		/// <summary>
		/// The ICustomTypeDescriptor members pass noCustomTypeDesc = true to TypeDescriptor, which
		/// reads the default metadata instead of calling back into this descriptor.
		/// </summary>
		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The attributes argument is not used: all properties are fetched and then filtered by
			// Category. "Font Style" and "Alignment" show only for labels and "Image" only for
			// images. With any other Type, neither group appears.
			PropertyDescriptorCollection returnCollection = GetProperties();
			ArrayList newCollection = new ArrayList();
			foreach (PropertyDescriptor item in returnCollection)
			{
				if (item.Category == "Font Style" || item.Category == "Alignment")
				{
					if (this.Type == LABEL_ELEMENT)
						newCollection.Add(item);
				}
				else if (item.Category == "Image")
				{
					if (this.Type == IMAGE_ELEMENT)
						newCollection.Add(item);
				}
				else
					newCollection.Add(item);
			}
			PropertyDescriptor[] pds = new PropertyDescriptor[newCollection.Count];
			newCollection.CopyTo(pds);
			return new PropertyDescriptorCollection(pds);
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return TypeDescriptor.GetProperties(this, true);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// Returning this makes the grid read and write this object directly.
			return this;
		}
		#endregion			
    }

	/// <summary>
	/// Calss FormatConverter.
	/// </summary>
	public class FormatConverter : StringConverter
	{
		/// <summary>
		/// Supplies the Formatting drop-down. Because the list is not exclusive, the user may still
		/// type any format string.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// 是否只有列表清单的内容才可以输入
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return false;
		}
		
		/// <summary>
		/// 生成列表项清单
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			bool isMl = false;
			string szBaseType = string.Empty;
			try
			{
				// With several elements selected, numeric names are folded to "number". No list is
				// offered unless every selected element folds to the first one's value. For
				// example, "int" with "double" passes, while "int" with "date" returns null.
				if (context.Instance is Array)
				{
					isMl = true;
					szBaseType = ((ReportWriterElementLabelPropertyObject)((Array)context.Instance).GetValue(0)).BaseType;
					if (szBaseType == "decimal" || szBaseType == "double" ||
                            szBaseType == "float" || szBaseType == "int" ||
                            szBaseType == "integer" || szBaseType == "long" ||
                            szBaseType == "short" || szBaseType == "unsignedInt" ||
                            szBaseType == "unsignedLong" || szBaseType == "unsignedShort")
						szBaseType = "number";
					for(int i=0; i<((Array)context.Instance).GetLength(0); i++)
					{
						string ws = ((ReportWriterElementLabelPropertyObject)((Array)context.Instance).GetValue(i)).BaseType;
                        if (ws == "decimal" || ws == "double" ||
                            ws == "float" || ws == "int"||
                            ws == "integer" || ws == "long" ||
                            ws == "short" || ws == "unsignedInt" ||
                            ws == "unsignedLong" || ws == "unsignedShort")
							ws = "number";
						if (ws != szBaseType)
							return null;
					}
				}
				// Resets to the first or only element's raw name; the lookup below folds numeric
				// names onto the same key again.
				if (isMl)
					szBaseType = ((ReportWriterElementLabelPropertyObject)((Array)context.Instance).GetValue(0)).BaseType;
				else
					szBaseType = ((ReportWriterElementLabelPropertyObject)context.Instance).BaseType;
				
			}
			catch(Exception x)
			{
				// A failed cast or a null context only shows the message. The lookup then proceeds
				// with whatever szBaseType held when the failure happened.
				MessageBox.Show(x.Message);
			}

			AppConfigSetting appInst = AppConfigSetting.GetInstance();
			string szDateFormat = string.Empty;
			if(appInst!=null)
            {
                if (szBaseType == "decimal" || szBaseType == "double" ||
                            szBaseType == "float" || szBaseType == "int" ||
                            szBaseType == "integer" || szBaseType == "long" ||
                            szBaseType == "short" || szBaseType == "unsignedInt" ||
                            szBaseType == "unsignedLong" || szBaseType == "unsignedShort")
                    szDateFormat = LanguageCaptionTool.GetLangTextMSG(appInst.LanguageCaptionDataTable, appInst.LanguageCode, appInst.ApplicationName,"reader_formatting_number");
                else
                    szDateFormat = LanguageCaptionTool.GetLangTextMSG(appInst.LanguageCaptionDataTable, appInst.LanguageCode, appInst.ApplicationName,"reader_formatting_"+szBaseType);
			}
			// No caption for this type means no list at all rather than an empty one.
			if(szDateFormat == string.Empty)
				return null;
			string [] strValues = szDateFormat.Split('|');
			return (new StandardValuesCollection(strValues));
		}
	}


    /// <summary>
    /// 繼承自SizingController的類別
    /// </summary>
    public class ReportWriterElementSizingController : Evnevia.UI.Controls.DragDropControl.DragDropSizingController
    {
        public ReportWriterElementSizingController(Control control)
            : base(control)
        {
        }

        public override void MovePosition(int iL, int iT)
        {
            // Whatever top the caller asks for, 6 is passed on, so only the left coordinate from
            // the caller reaches the base controller.
            iT = 6;
            base.MovePosition(iL, iT);
        }
    }

	/// <summary>
	/// Class ReportWriterElementStartTag.
	/// </summary>
	public class ReportWriterElementStartTag : ReportWriterElementTag
	{
        public ReportWriterElementStartTag()
            : base()
        {
        }

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// Draws a tag outline with a 1.5 px pen. The top, left and bottom edges run to Width −
			// ExtentWidth, and two slanted lines meet at the right edge at mid-height. The bottom
			// line sits at Height − 1 so it stays inside the control.
			float w = 1.5f;
			Pen p = new Pen(this.ForeColor,w);

			e.Graphics.DrawLine(p, 0, 0 ,  this.Width - ExtentWidth, 0);												//_

			e.Graphics.DrawLine(p, 0, 0 , 0, this.Height);																//|

			e.Graphics.DrawLine(p, 0 , this.Height-w+0.5f , this.Width - ExtentWidth, this.Height-w+0.5f);				// _ 

			e.Graphics.DrawLine(p,this.Width - ExtentWidth,0,this.Width,this.Height/ 2);								//  /

			e.Graphics.DrawLine(p,this.Width - ExtentWidth , this.Height-w+0.5f,this.Width,this.Height/ 2 - 1);			//	 _/

			base.OnPaint (e);
		}
	}
    /// <summary>
    /// 為了能讓ReportWriterElementLabel的Type屬性顯示的不是內容數值而是型態名稱
    /// 需要解決的辦法-> 就是創建一個Type Editor來顯示型態名稱而非數值內容
    /// </summary>
    public class ReportWriterElementTypeEditor : TypeConverter
    {
        private string[] names = null;
        public ReportWriterElementTypeEditor()
        {
            // Fills the fixed list from the two constants. Because GetStandardValuesExclusive
            // returns true, the grid offers only these names.
            names = new string[2];
            names[0] = ReportWriterElementLabelPropertyObject.LABEL_ELEMENT;
            names[1] = ReportWriterElementLabelPropertyObject.IMAGE_ELEMENT;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;

        }
        
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            else
            {
                return base.CanConvertFrom(context, sourceType);
            }
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection svc = new TypeConverter.StandardValuesCollection(names);
            return svc;
        }

       // This method gets called to convert the selected item back to what we store it as
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A non-blank string is returned unchanged. A blank or whitespace string yields the
            // Type object typeof(string) rather than a string. Other source types go to the base
            // converter.
            if (value.GetType() == typeof(string))
            {
                if (value != null && ((string)value).Trim() != string.Empty)
                    return (string)value;
                else
                    return typeof(string);
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }
    }

}
