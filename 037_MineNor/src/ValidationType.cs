namespace MineNor
{
	/// <summary>
	/// Tipos de validação realizada e que tem diferentes tipologias
	/// de tratamento de erro.
	/// </summary>
	public enum ValidationType
	{
        /// <summary>
        /// Nil is the default value when no validation type has been set.
        /// </summary>
        Nil = 0,
		Warning = 1,
		SystemError = 2,
		CustomError = 3
	}
}
