namespace Nokia.Enterprise.Repository.Firmware
{
	using System.Collections.Generic;
	using Nokia.Enterprise.Repository.ServiceModel;

    /// <summary>
    /// Provides access to the information about a product.
    /// </summary>
    public class ProductInfo
	{
		private string typeDesignator;
        private string salesName;
        private int module;
        private List<RepositoryFile> files = new List<RepositoryFile>();
        
        internal ProductInfo(Product product)
        {
            this.typeDesignator = product.productType;
            this.salesName = product.marketName;
            this.module = -1;

			foreach (File prodFile in product.files)
			{
				if (prodFile.fileName.StartsWith("tpl_M0", System.StringComparison.InvariantCultureIgnoreCase))
				{
					string[] sa = prodFile.fileName.Split('_');
					this.module = int.Parse(sa[1].Substring(1));
					break;
				}
			}

			this.files = new List<RepositoryFile>();
			foreach (File prodFile in product.files)
			{
				this.files.Add(new RepositoryFile(prodFile));
			}
		}
	  
		/// <summary>
		/// Gets type designator.
		/// </summary>
		public string TypeDesignator 
		{
			get 
			{
				return typeDesignator;
			}
			set 
			{
				typeDesignator = value;
			}
		}

        /// <summary>
		/// Gets sales name.
		/// </summary>
        public string SalesName 
        {
			get 
			{
				return salesName;
			}
			set 
			{
				salesName = value;
			}
		}
		
		/// <summary>
		/// Get module.
		/// </summary>
		public int Module 
		{
			get 
			{
				return module;
			}
			set 
			{
				module = value;
			}
		}
	  
        /// <summary>
		///  List of files of the product in the repository
		/// </summary>
		public System.Collections.ObjectModel.ReadOnlyCollection<RepositoryFile> Files 
		{
			get 
			{
				return files.AsReadOnly();
			}
		}
    }
}
