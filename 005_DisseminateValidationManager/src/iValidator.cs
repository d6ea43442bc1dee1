using log4net;

namespace DisseminateValidationManager
{
    namespace ValidationProcess
    {
        /// <summary>
        /// Summary description for iValidator.
        /// </summary>
        public interface IValidator
        {
            /// <summary>
            /// The method starts the validation process...
            /// </summary>
            void StartValidation();
        }
    }
}
