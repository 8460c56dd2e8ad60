namespace Nokia.Sirrah.Xfiles
{
    #region NamespaceDoc
	/// <summary>
	/// Namespace for xfiles
	/// </summary>
    class NamespaceDoc
	{
	}
	#endregion
}
