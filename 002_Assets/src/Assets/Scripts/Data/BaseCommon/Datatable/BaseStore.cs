/*
 * Row type that XmlSerializer fills, with each public field bound to the XML attribute bearing its
 * exact name. Menu placement, product identifiers, several price fields, display flags, asset
 * names and per-platform sort orders are all kept flat. Nothing is derived, so every price and
 * sort value comes straight from the data.
 */
using System.Xml.Serialization;

namespace BaseCommon
{
    public class BaseStore
    {
        [XmlAttribute]
        public int StoreID;
        [XmlAttribute]
        public int MarketType;
        [XmlAttribute]
        public int StoreMenuType;
        [XmlAttribute]
        public int StoreType;
        [XmlAttribute]
        public int StoreValue;
        /// <summary>
        /// A string, unlike the integer StoreID, so product identifiers keep their exact text.
        /// </summary>
        [XmlAttribute]
        public string StoreProductID;
        [XmlAttribute]
        public string StorePackageTitle;
        [XmlAttribute]
        public string StorePackageDesc;
        [XmlAttribute]
        public int StorePriceType;
        /// <summary>
        /// The platform-named retail prices and StoreRetailPrice are separate ints, and none is
        /// derived from another here.
        /// </summary>
        [XmlAttribute]
        public int StoreRetailPriceForIOS;
        [XmlAttribute]
        public int StoreRetailPriceForGameShop;
        [XmlAttribute]
        public int StoreRetailPrice;
        [XmlAttribute]
        public int StorePrice;
        /// <summary>
        /// Plain int, and this class computes no discounted price from it.
        /// </summary>
        [XmlAttribute]
        public int StoreDiscountRate;
        [XmlAttribute]
        public int StoreIsDisplay;
        [XmlAttribute]
        public int RepurchaseType;
        [XmlAttribute]
        public string StoreAsset;
        [XmlAttribute]
        public string StorePopupAsset;
        [XmlAttribute]
        public int StoreIsDeal;
        [XmlAttribute]
        public int StoreViewSort;
        [XmlAttribute]
        public int StoreViewSortForAOS;
        [XmlAttribute]
        public int StoreViewSortForGameShop;
    }
}
