/*
 * Immutable holder for one supported product's type, model name, nickname and adaptation name,
 * filled once from the configuration. The type, model name and nickname must not be null.
 */
using System;

namespace Nokia.CareSuite.PlugIns.OpenProduct
{
    public class SupportedProductInfo
    {
        private readonly string productType;
        private readonly string modelName;
        private readonly string nickname;
        private readonly string productAdaptationName;

        public SupportedProductInfo( string productType, string modelName, string nickname, string productAdaptationName )
        {
            if(productType == null )
                throw new ArgumentNullException( "productType" );

            if( modelName == null )
                throw new ArgumentNullException( "modelName" );

            if( nickname == null )
                throw new ArgumentNullException( "nickname" );

            this.productType = productType;
            this.modelName = modelName;
            this.nickname = nickname;
            // The adaptation name is stored without a null check, so ProductAdaptationName may
            // return null.
            this.productAdaptationName = productAdaptationName;
        }

        public string Nickname
        {
            get { return nickname; }
        }

        public string ModelName
        {
            get { return modelName; }
        }

        public string ProductType
        {
            get { return productType; }
        }

        public string ProductAdaptationName
        {
            get { return productAdaptationName; }
        }
    }
}
