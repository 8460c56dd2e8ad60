/*
 * Finds and handles the local data packages (as in the Sirrah recovery plug-in).
 */
using Nokia.CareSuite.DataPackages;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.DataPackages
{
	/// <summary>
	/// A class that abstracts of finding and manipulating local data packages.
	/// </summary>
	internal class LocalDataPackageAccessor
	{
		#region Fields

		private ILocalDataPackageAccess localDataPackageAccess;

		#endregion

		#region Construcors

		/// <summary>
		/// A constructor for injecting the dependency on the data package accessor library.
		/// </summary>
		/// <param name="localDataPackageAccess">The data package accessor library
		/// that will be used.</param>
		public LocalDataPackageAccessor(ILocalDataPackageAccess localDataPackageAccess)
		{
			this.localDataPackageAccess = localDataPackageAccess;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Which data packages of the given type are currently available locally.
		/// </summary>
		/// <remarks>
		/// When searching the found data packages are yielded back.
		/// </remarks>
		/// <param name="productType">The product type to search for.</param>
		/// <param name="paths">The paths where to search for data packages.</param>
		/// <returns>
		/// An enumerable where each item represents a data package.
		/// </returns>
		/// <seealso cref="DataPackageInfo" />
		public IEnumerable<DataPackageInfo> GetDataPackages(string productType, List<string> paths)
		{
			var dataPackagesFullNames = this.GetDataPackagesFullNames(productType, paths);

			foreach (string dataPackageFullName in dataPackagesFullNames)
			{
				yield return this.CreateDataPackageInfo(productType, dataPackageFullName);
			}
		}

		/// <summary>
		/// Create a <see cref="DataPackageInfo" /> from scanned full name 
		/// (As returned by <see cref="LocalDataPackageAccessor.GetDataPackagesFullNames" />).
		/// </summary>
		/// <param name="productType">Type of product.</param>
		/// <param name="dataPackageFullName">Full name of data package (Full path).</param>
		/// <returns>
		/// A <see cref="DataPackageInfo" /> created from the accessor 
		/// (Data Packages files and folders).
		/// </returns>
		internal DataPackageInfo CreateDataPackageInfo(string productType, string dataPackageFullName)
		{
			string productCode = this.localDataPackageAccess.GetProductCodeFromVpl(dataPackageFullName);
			string software = this.localDataPackageAccess.GetSoftwareVersionFromVpl(dataPackageFullName);
			string variantVersion = this.localDataPackageAccess.GetVariantVersionFromVpl(dataPackageFullName);
			string variantDescription = this.localDataPackageAccess.GetVariantDescriptionFromVpl(dataPackageFullName);

			return new DataPackageInfo(productType, productCode, software, variantVersion, variantDescription, dataPackageFullName, DataPackageOnlineAvailability.Available);
		}

		/// <summary>
		/// Return list of full paths to all data packages found using <see cref="LocalDataPackageAccessor.localDataPackageAccess"/>.
		/// </summary>
		/// <param name="productType">Type of product.</param>
		/// <param name="paths">List of paths to scan in.</param>
		/// <returns>
		/// Returns list of full paths to all data packages found.
		/// </returns>
		internal ReadOnlyCollection<string> GetDataPackagesFullNames(string productType, List<string> paths)
		{
			return this.localDataPackageAccess.GetVplPathList(productType, paths);
		}

		#endregion
	}
}
