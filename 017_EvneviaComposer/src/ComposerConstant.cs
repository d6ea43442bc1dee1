/*
 * Shared string constants for the composer: path and file-name pieces, schema item labels, and the
 * text of validation and confirmation messages. It also holds two static hashtables. The private
 * constructor leaves only the static members usable.
 */
using System;
using System.Collections;

namespace Evnevia.Composer
{
	public class ComposerConstant
	{
		/// <summary>
		/// Private, so no instance can be created; callers refer to the members through the class
		/// name.
		/// </summary>
		private ComposerConstant()
		{			
		}
		public const string NAMESPACE_DEFAULT = "[Default]";
		public const string CCT_FILE_NAME = "cct.xsd";
		public const string CURRENT_PATH_PREFIX = "./";
		/// <summary>
		/// Equals CURRENT_PATH_PREFIX + CCT_FILE_NAME, the same form
		/// ComposerHelper.GetFileNameWithPrefix produces for "cct.xsd".
		/// </summary>
		public const string CCT_FILE_NAME_CURRENT = "./cct.xsd";
		public const string CCT = "cct";
		public const string VIRTUAL_PATH_WDD = @"\WDD";
		public const string DOMAIN_PREFIX = "http://www.";
		public const string DOMAIN_SUFFIX = ".com";
		/// <summary>
		/// Verbatim string, so this is a single backslash.
		/// </summary>
		public const string PATH_SPLIT_CHAR = @"\";
		public const string NAMESPACE_PREFIX = "q";
		public const string DRIVER_PREFIX = ":/";
		public const string ATTRIBUTE = "Attribute";
		public const string ELEMENT = "Element";
		public const string NAMESPACE = "Namespace";
		public const string LOCATION = "Location";
		public const string LENGTH = "Length";
		public const string VALIDATE_SUCCESFULLY = "Validate successfully!";
		public const string VALIDATION = "Validation";
		public const string ERROR = "Error";
		public const string TARGET_NAMESPACE_MUST_EXISTS_IN_NAMESPACES = "One of the namespaces must equal to the TargetNamespace!";
		public const string FOUND_DUPLICATED_NAMESPACES = "Found duplicated namespaces as following, please check.\r\n";
		public const string FOUND_DUPLICATED_NAMESPACES_LOCATION = "Found duplicated namespaces and location as following, please check.\r\n";
		public const string FOUND_DUPLICATED_LOCATION = "Found duplicated file name of location as following, please check.\r\n";
		public const string FOUND_DUPLICATED_ID = "Found duplicated Id as following, please check.\r\n";
		public const string CHANGE_ATTRIBUTE_CONTENT_TYPE_ALERT_MESSAGE = "If you change the content type, the base type content will be lost. Do you want to apply the changed content?";
		public const string CHANGE_ATTRIBUTE_BASE_TYPE_ALERT_MESSAGE = "If you change the base type, the content type will be lost. Do you want to apply the changed content?";
		public const string CHOOSE_RESTRICTION_ATTRIBUTE_MESSAGE = "Please choose an Attribute which you want to add from \"Base Type Attributes\".";
		public const string TempEnvironmentVariable = "TEMP";
		
		/// <summary>
		/// Static, so one pair of tables exists per process and any entries stay until removed,
		/// shared by every caller.
		/// </summary>
		public static Hashtable newImports = new Hashtable();
		public static Hashtable newIncludes = new Hashtable();
	}
}
