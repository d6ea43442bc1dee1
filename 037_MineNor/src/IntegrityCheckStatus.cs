namespace MineNor
{
	/// <summary>
	/// Tipos de valores possíveis retornados pela chamada do método Check,
	/// da classe IntegrityCheck.
	/// </summary>
	public enum IntegrityCheckStatus
	{
        /// <summary>
        /// Nil is the default value of an uninitialized status field.
        /// </summary>
        Nil = 0,
		CorrectChecksum = 1,
		IncorrectChecksum = 2,
		NotEqualURI = 3,
		Error = 4,
	}
}
