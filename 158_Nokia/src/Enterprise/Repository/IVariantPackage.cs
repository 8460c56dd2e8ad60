/*
 * Read-only view that lets callers treat differently shaped variant records alike.
 */
using System;

namespace Nokia.Enterprise.Repository
{
	internal interface IVariantPackage
	{
		String Name
		{
			get;
		}

		String ProductCode
		{
			get;
		}

		String SwVersion
		{
			get;
		}

		Int64 VariantID
		{
			get;
		}

		File4[] Files
		{
			get;
		}
	}
}
