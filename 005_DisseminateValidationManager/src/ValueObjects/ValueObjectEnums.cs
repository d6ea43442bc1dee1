/*
 * Lists the domain data file types and the validation statuses a value object can take.
 */
namespace DisseminateValidationManager.ValueObjects
{
    public enum DomainDataFileType { Nil, WDD, UDD };
    public enum ValueObjectStatus { Nil, Warning, Error, PartialError };
}
