/*
 * Declares a restriction as a paired type name and value.
 */
namespace Evnevia.Composer.Schema
{
	public interface IRestriction
	{
		string RestrictionType
		{ get; set;	}

		string RestrictionValue
		{ get; set;	}
	}
}
