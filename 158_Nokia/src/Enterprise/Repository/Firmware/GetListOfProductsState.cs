/*
 * Holds a product-list request during an asynchronous repository call. Product type and module are
 * given at construction but stay writable, and Products stays null until code holding the state
 * stores the result array.
 */
namespace Nokia.Enterprise.Repository.Firmware
{
	using System;

	internal class GetListOfProductsState : RepositoryState 
	{
		private ProductInfo[] products;

		private string productType;
		private int module;

		public GetListOfProductsState(FirmwareRepository repository, string productType, int module, AsyncCallback userCallback, object userStateObject)
			: base(repository, userCallback, userStateObject) 
		{
            this.productType = productType;
			this.module = module;
		}
	  
		public ProductInfo[] Products 
		{
			get 
			{
				return products;
			}
			set 
			{
				products = value;
			}
		}

        public string ProductType 
		{
			get 
			{
				return productType;
			}
			set 
			{
				productType = value;
			}
		}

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
    }
}
