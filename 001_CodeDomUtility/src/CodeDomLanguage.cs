namespace CodeDomUtility
{
	/// <summary>
	/// type of dynamic language
	/// </summary>
	public enum CodeDomLanguage
	{
		/// <summary>
		/// GetCompiler recognises only these two values, CSharp as 0 and VBNet as 1.
		/// </summary>
		CSharp = 0,
		VBNet
	}

    public enum SourceContentType
    {
        /// <summary>
        /// Values run 0 to 4 in declaration order, so SoapCompressBase64 is 3 and
        /// BinaryCompressBase64 is 4.
        /// </summary>
        NormalString = 0,
        BinaryBase64,
        SoapBase64,
        SoapCompressBase64,
        BinaryCompressBase64
    }
}
