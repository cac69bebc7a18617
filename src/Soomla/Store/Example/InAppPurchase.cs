/*
 * Connects the Soomla store to the game. Start registers the event handlers, initializes the store
 * with InAppAssets and starts the billing service. Once the store reports it is initialized, the
 * balance of the first currency goes to GameController and the item ids are collected. After a
 * purchase, the updated balance is sent back through runPurchaseFlowComplete. runPurchaseFlow buys
 * an item chosen by its index in a fixed id list.
 */
using System.Collections.Generic;

using UnityEngine;
using Soomla.Store;

namespace Soomla.Store.Example 
{
    public class InAppPurchase : MonoBehaviour
    {
    
        void Awake()
        {           
            // Keeps this component across scene loads, so the handlers registered in Start stay
            // attached while scenes change.
            DontDestroyOnLoad(this);

        }


        /// <summary>
        /// Filled by setupInAppitems, and read only by the log line in runPurchaseFlow.
        /// </summary>
        List<string> InAppitems= new List<string>();
        /// <summary>
        /// The index here is the product number that runPurchaseFlow takes (0..3). These ids equal
        /// the item ids of the three packs and the single good defined in InAppAssets.
        /// </summary>
        string[] InAppitemsId =
        {
		"walk_through_4",
		"walk_through_10",
		"walk_through_20",
		"walk_through_good"
        };
    
        /// <summary>
        /// Handlers are attached before Initialize so the initialized callback is not missed. Start
        /// runs again if this component is re-created; a destroyed copy takes its handlers off in
        /// OnDestroy.
        /// </summary>
        void Start() {
            // First, register the store events so that we can receive
            // the onSoomlaStoreInitialized callback:
            StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
            StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
            StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
            StoreEvents.OnItemPurchased += onItemPurchased;
            
            // Second, initialize the store
            SoomlaStore.Initialize(new InAppAssets());
			SoomlaStore.StartIabServiceInBg();
        }

        void OnDestroy() {
            StoreEvents.OnSoomlaStoreInitialized -= onSoomlaStoreInitialized;
            StoreEvents.OnUnexpectedStoreError -= onUnexpectedStoreError;
            StoreEvents.OnGoodBalanceChanged -= onGoodBalanceChanged;
            StoreEvents.OnItemPurchased -= onItemPurchased;
        }
        
        public void onUnexpectedStoreError(int errorCode) {
            SoomlaUtils.LogError("ExampleEventHandler", "error with code: " + errorCode);
        }

        /// <summary>
        /// Runs after Initialize finishes. It sends the first currency's balance to GameController,
        /// then records the item ids. When no currency exists, only the recording step runs.
        /// </summary>
        public void onSoomlaStoreInitialized() {
            if(StoreInfo.Currencies.Count > 0)
            {
                try 
                {
                    // GetItemBalance throws VirtualItemNotFoundException for an unknown id. The
                    // catch below logs it, so setupInAppitems still runs.
                    int curbalance = StoreInventory.GetItemBalance(StoreInfo.Currencies[0].ItemId);
                    GameController.controller.updateInAppInventory(curbalance); 
                 
                    SoomlaUtils.LogDebug("SOOMLA ExampleEventHandler","Currency balance:" + StoreInventory.GetItemBalance(StoreInfo.Currencies[0].ItemId));
                    
                }
                catch (VirtualItemNotFoundException e)
                {
                    SoomlaUtils.LogError("SOOMLA ExampleWindow", e.Message);
                }
            }
            
            setupInAppitems();
        }
        
        /// <summary>
        /// Appends the ids of all currency packs first, then of all goods.
        /// </summary>
        void setupInAppitems()
        {
            foreach(VirtualCurrencyPack p in StoreInfo.CurrencyPacks)
            {
                InAppitems.Add(p.ItemId);
                MonoBehaviour.print("ItemId: " + p.ItemId );
                                
            }
            
            foreach(VirtualGood g in StoreInfo.Goods)
            {
                InAppitems.Add(g.ItemId);
            }
        }
        

	    public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
	    }
        
	    public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
	         
             int curbalance=0;  
            if(StoreInfo.Currencies.Count > 0)
            {
                curbalance = StoreInventory.GetItemBalance(StoreInfo.Currencies[0].ItemId);
            }
		    GameController.controller.runPurchaseFlowComplete(curbalance);
	    }

		/// <summary>
		/// Called for each completed purchase. It sends the first currency's balance, or 0 when no
		/// currency is registered, to GameController.
		/// </summary>
		public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
            int curbalance=0;  
            if(StoreInfo.Currencies.Count > 0)
            {
                curbalance = StoreInventory.GetItemBalance(StoreInfo.Currencies[0].ItemId);
            }
		    GameController.controller.runPurchaseFlowComplete(curbalance);
		}

        #region UI
		
        /// <summary>
        /// product must be 0..3, or InAppitemsId throws IndexOutOfRangeException before any
        /// purchase starts.
        /// </summary>
        public void runPurchaseFlow(int product)
        {
            StoreInventory.BuyItem(InAppitemsId[product]);
            // InAppitems is filled only after the store initializes. Before that it is empty, so
            // this line throws ArgumentOutOfRangeException after BuyItem has already been called.
            MonoBehaviour.print("InAppitems: " + InAppitems[product] + " : "+product );
        }
        #endregion
        
    
    }
}
