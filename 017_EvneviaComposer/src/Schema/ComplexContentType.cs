/*
 * Lists the content models a schema complex type can take.
 */
using Evnevia.Composer.Schema.Gui;

namespace Evnevia.Composer.Schema
{
	public enum ComplexContentType
	{
		Default,
		SimpleContent_Extension,
		SimpleContent_Restriction,
		ComplexContent,
		Choice
	}
}
