/*
 * Holds the AT connection that every selftest shares and fixes what each test exposes to the
 * model: a Name, a Run that returns a status, and a DetailedResult read after Run.
 */
using System;

using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.MaukkaSelftest
{
	/// <summary>
	/// Base class for test implementations
	/// </summary>
	public abstract class MaukkaSelftestBase : IMaukkaSelftest
	{
		[CLSCompliant( false )]
		protected internal ISirrahAt SirrahAt
		{
			get
			{
				return this.sirrahAt;
			}
		}

		[CLSCompliant( false )]
		protected MaukkaSelftestBase( ISirrahAt sirrahAt )
		{
			this.sirrahAt = sirrahAt;
		}

		public abstract string DetailedResult
		{
			get;
		}

		public abstract string Name
		{
			get;
		}

		public abstract MaukkaTestStatus Run();

        private ISirrahAt sirrahAt;
    } // end of class MaukkaSelftestBase
}
