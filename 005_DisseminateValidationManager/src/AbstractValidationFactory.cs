/*
 * Declares an empty public class whose only member is a parameterless constructor, so it holds no
 * state.
 */
using log4net;

using Evnevia.ValueObjects;
using Evnevia.ValueObjects.SdctConfigurationVO;



using DisseminateValidationManager.ValueObjects;


namespace DisseminateValidationManager
{
	public class AbstractValidationFactory
	{
        
		public AbstractValidationFactory()
		{
			
		}
        
	}
}
