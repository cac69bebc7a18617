using Soomla.Store;

namespace Soomla.Store.Example
{
    /// <summary>
    /// Store catalogue handed to SoomlaStore.Initialize: one currency, three packs that sell it for
    /// money, and one single-use good bought with it.
    /// </summary>
    public class InAppAssets : IStoreAssets 
    {

            /** static data **/
    
            // This is the ID you need to set for each item you want
            // to upload to the market.
            public const string WT_CURRENCY_ITEM_ID = "walk_through";

            // This is the ID you need to set for each product you want
            // to upload to the market.
            public const string FOURWT_PACK_PRODUCT_ID       = "walk_through_4pack";
            /// <summary>
            /// This product ID says ten, but the pack it belongs to grants 12 units.
            /// </summary>
            public const string TENWT_PACK_PRODUCT_ID        = "walk_through_10pack";
            public const string TWENTYWT_PACK_PRODUCT_ID     = "walk_through_20pack";

    

        /** Static Final Members **/
			public static VirtualCurrency WT_CURRENCY = new VirtualCurrency(
	                "Walk Through",                                  // name
	                "",                                                 // description
	                "walk_through"                                              // item id
			);

                /** Virtual Currency Packs **/
                // The virtual currency packs released for sale

			public static VirtualCurrencyPack FOURWT_PACK = new VirtualCurrencyPack(
	                    "4 Walk Throughs",                           // name
	                    "A pack of 4 Walk Throughs",                 // description
	                    "walk_through_4",                            // item id
	                    4,                                              // number of currencies
	                    "walk_through",                              // the currency associated with this pack 
	                    new PurchaseWithMarket(FOURWT_PACK_PRODUCT_ID, .99));
		

			/// <summary>
			/// The name says 12 and the ID says 10; the amount actually credited is the 12 below,
			/// and it costs the same .99 as the 4-pack.
			/// </summary>
			public static VirtualCurrencyPack TENWT_PACK = new VirtualCurrencyPack(
				"12 Walk Throughs",                          // name
				"A pack of 12 Walk Throughs",                // description
				"walk_through_10",                           // item id
				12,                                             // number of currencies
				"walk_through",                              // the currency associated with this pack 
				new PurchaseWithMarket(TENWT_PACK_PRODUCT_ID, .99));
    
			/// <summary>
			/// Example: buying this pack once raises a balance of 3 to 23.
			/// </summary>
			public static VirtualCurrencyPack TWENTYWT_PACK = new VirtualCurrencyPack(
				"20 Walk Throughs",                          // name
				"A pack of 20 Walk Throughs",                // description
				"walk_through_20",                           // item id
				20,                                             // number of currencies
				"walk_through",                              // the currency associated with this pack 
				new PurchaseWithMarket(TWENTYWT_PACK_PRODUCT_ID, 2.99));

              
            /** Virtual Goods **/

			public static VirtualGood WT_GOOD = new SingleUseVG(
				"Walk Through",                              // name
				"Users able to view free walk through of any one level of the game.",                 // description
				"walk_through_good",                             // item id
				new PurchaseWithVirtualItem("walk_through", 1));                              // the cost in virtual currency

        /// <summary>
        /// Kept at 0; the store uses this version when deciding whether to refresh stored catalogue
        /// data.
        /// </summary>
        public int GetVersion() {
                    return 0;
            }
            
            public VirtualCurrency[] GetCurrencies() {
                return new VirtualCurrency[]{WT_CURRENCY};
            }
            
            public VirtualGood[] GetGoods(){
                return new VirtualGood[] {WT_GOOD};
            }
            
            /// <summary>
            /// The order of this array sets the order in StoreInfo.CurrencyPacks, which
            /// setupInAppitems copies into InAppitems.
            /// </summary>
            public VirtualCurrencyPack[] GetCurrencyPacks()
            {
                    return new VirtualCurrencyPack[] {FOURWT_PACK, TENWT_PACK, TWENTYWT_PACK};
            }

            public VirtualCategory[] GetCategories() {
                    return new VirtualCategory[]{};
            }
    }
}
