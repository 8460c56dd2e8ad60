namespace Nokia.CareSuite.Connectivity
{
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;

	/// <summary>
	/// This interface provides methods corresponding static methods
	/// of <see cref="System.Runtime.InteropServices.Marshal"/> class.
	/// This interface is used to remove dependencies to Microsoft's Marshal class.
	/// </summary>
	[SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Partial class; auto generated")]
	[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = "Partial class; auto generated")]
	internal interface IMarshalHelper
	{
		/// <summary>
		/// Checks whether the specified object is a COM object.
		/// </summary>
		/// <param name="o">The object.</param>
		/// <remarks>
		/// <para>
		/// This method provides corresponding method of <see cref="Marshal.IsComObject"/>.
		/// </para>
		/// </remarks>
		/// <returns><see langword="true"/> if the specified object is a COM object; otherwise, <see langword="false"/>.</returns>
		bool IsComOBject(object o);

		/// <summary>
		/// Decrements the reference count of the specified RCW.
		/// </summary>
		/// <param name="o">The runtime-callable wrapper (RCW) to be released.</param>
		/// <returns>The new value of the reference count.</returns>
		int ReleaseComObject(object o);
	}
}
