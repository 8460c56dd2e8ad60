/*
 * Holds the result of one online package-list query: the packages found, which query produced
 * them, and the exception if the query failed. The repository creates one for each completed or
 * faulted fetch, so consumers check Error before relying on DataPackages.
 */
using Nokia.CareSuite.DataPackages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    internal class GetListOfDataPackagesResultInternal
    {
        private readonly ReadOnlyCollection<DataPackageInfo> dataPackages;
        private readonly SourceMethod source;
        private readonly Exception error;

        public GetListOfDataPackagesResultInternal(IEnumerable<DataPackageInfo> dataPackages, SourceMethod source,
            Exception error)
        {
            // Copies the sequence into an array, so later changes to the source are not seen; a
            // null sequence, as passed for faulted queries, becomes an empty list, so DataPackages
            // is never null.
            this.dataPackages = dataPackages != null ? Array.AsReadOnly(dataPackages.ToArray()) :
                new List<DataPackageInfo>().AsReadOnly();
            this.source = source;
            this.error = error;
        }

        public Exception Error
        {
            get
            {
                return this.error;
            }
        }

        public ReadOnlyCollection<DataPackageInfo> DataPackages
        {
            get
            {
                return this.dataPackages;
            }
        }

        public SourceMethod Source
        {
            get
            {
                return this.source;
            }
        }
    }
}
