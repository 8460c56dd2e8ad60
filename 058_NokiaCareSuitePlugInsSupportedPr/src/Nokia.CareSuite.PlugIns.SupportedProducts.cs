using System;
using System.Windows.Forms;

using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.SupportedProducts
{
	/// <summary>
	/// Contains the information of a supported product model
	/// </summary>
	internal class SupportedProductInfo
	{
        private readonly string productType;
        private readonly string modelName;
        private readonly string nickname;

        /// <summary>
        /// Creates the <see cref="SupportedProductInfo"/>
        /// </summary>
        /// <param name="productType">product model product type</param>
        /// <param name="modelName">product model model name</param>
        /// <param name="nickname">product model nickname</param>
        public SupportedProductInfo(string productType, string modelName, string nickname)
		{
            if (productType == null) { throw new ArgumentNullException("productType"); }
            if (modelName == null) { throw new ArgumentNullException("modelName"); }
            if (nickname == null) { throw new ArgumentNullException("nickname"); }

            this.productType = productType;
            this.modelName = modelName;
            this.nickname = nickname;
		}

        /// <summary>
        /// Gets the product model nickname
        /// </summary>
        public string Nickname
        {
            get { return nickname; }
        }

        /// <summary>
        /// Gets the product model name
        /// </summary>
        public string ModelName
        {
            get { return modelName; }
        }

        /// <summary>
        /// Gets the product model product type
        /// </summary>
        public string ProductType
        {
            get { return productType; }
        }
    }
}
