/*
 * Keeps one persistent shop manager that loads a product catalog, sends purchases to a
 * store-backed or internal shop, and applies what a completed purchase grants. The catalog starts
 * from a PlayerPrefs cache or a bundled JSON asset. It is then refreshed from the server, saved
 * back to the cache and passed to the store shop for verification. Both shops report back through
 * callbacks subscribed in OnEnable: a completion unlocks ships, characters or ad removal, or adds
 * moves, seconds or energy. A restore flow shares the markRestorePurchase, whileRestore and
 * restorePurchaseFinish flags with these callbacks and a timeout coroutine, so each restore
 * reports exactly one result message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Endpoint name appended to NetworkController.BASE_URL when requesting the catalog.
    /// </summary>
    public const string METHOD_SHOP = "shop";
    private const string _firstPurchaseKey = "FirstIAPConfirmed";
    private static ShopManager _instance;
    /// <summary>
    /// Bundled JSON catalog, used by LoadCache only when PlayerPrefs holds no cached inventory.
    /// </summary>
    public TextAsset config;
    private ShopBase shop;
    private ShopInternal shopInternal;
    /// <summary>
    /// Catalog that every lookup reads; it is replaced by LoadCache and overwritten by Load after a
    /// 200 response.
    /// </summary>
    public ProductsCache currentInventory;
    public AudioSource purchasedEffect;
    public AnaliticsEventTrigger outOfMovesAnalit;
    public AnaliticsEventTrigger outOfTimeAnalit;
    public AnaliticsEventTrigger fillTrigger;
    /// <summary>
    /// Set by RestorePurchase and cleared by the first CheckRestorePurchase, so a restore shows
    /// only one result message.
    /// </summary>
    private bool markRestorePurchase;
    /// <summary>
    /// Set when the store reports that a restore finished; while true, SoundEffectPurchased stays
    /// silent. CheckRestorePurchase resets it.
    /// </summary>
    private bool restorePurchaseFinish;
    /// <summary>
    /// True while the WhilePurchaseRestore timer runs. Purchases completed in that window skip the
    /// business analytics event and end the restore through CheckSomeRestore.
    /// </summary>
    private bool whileRestore;
    /// <summary>
    /// Once set by OnVerifyProducts, later verification calls return at once.
    /// </summary>
    private bool verifyCompleted;
    /// <summary>
    /// Listeners run by OnProductsLoaded after each catalog load.
    /// </summary>
    public List<EventDelegate> productsLoadedEvent = new List<EventDelegate>();
    public bool verifyPurchaseByServer = true;
    public List<EventDelegate> onSuccesPurchase = new List<EventDelegate>();
    /// <summary>
    /// Listeners run first in OnPurchaseFail.
    /// </summary>
    public List<EventDelegate> onFailPurchase = new List<EventDelegate>();
    public delegate void ProductPurchasedAction(Product product);
    public static ShopManager Instance
    {
        // Lazily creates a host GameObject when no instance exists. Unity runs Awake during
        // AddComponent, so Awake registers the new component as _instance before this getter
        // returns it.
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject().AddComponent<ShopManager>();
            }
            return ShopManager._instance;
        }
    }
    public bool RestorePurchaseFinish
    {
        get
        {
            return this.restorePurchaseFinish;
        }
    }
    private void Awake()
    {
        // The first instance survives scene loads; any later one destroys its own GameObject and
        // skips setup.
        if (ShopManager._instance == null)
        {
            ShopManager._instance = this;
            base.gameObject.name = this.GetType().ToString();
            UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        }
        else
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        // Awake creates both shops before OnEnable runs, so the subscriptions there find them. The
        // catalog is loaded from cache first, so lookups work before the network answers.
        this.shop = base.gameObject.AddComponent<ShopGoogle>();
        this.shopInternal = base.gameObject.AddComponent<ShopInternal>();
        this.LoadCache();
        this.FetchProducts();
    }
    private void OnEnable()
    {
        // Store callbacks (complete, fail, cancel, restore finished) and the internal shop's
        // completion all meet in this manager's handlers.
        this.shop.purchaseCompleteEvent += new ShopBase.Callback(this.OnPurchaseCompleted);
        this.shop.purchaseFailEvent += new ShopBase.Callback(this.OnPurchaseFail);
        this.shop.purchaseCancelEvent += new ShopBase.Callback(this.OnPurchaseCancel);
        this.shop.purchaseRestoreEvent += new ShopBase.Callback(this.OnrestorePurchaseFinish);
        this.shopInternal.purchaseCompleteEvent += new ShopBase.Callback(this.OnPurchaseCompleted);
        ShopManager.OnProductPurchased += new ShopManager.ProductPurchasedAction(this.SoundEffectPurchased);
        PopupStack.Instance.HideBlocker(null);
    }
    public void OnDisable()
    {
        // Null checks cover the case where the shops were never created or are already destroyed.
        // Removal matches on the same target and method as the subscriptions in OnEnable.
        if (this.shop != null)
        {
            this.shop.purchaseCompleteEvent -= new ShopBase.Callback(this.OnPurchaseCompleted);
            this.shop.purchaseFailEvent -= new ShopBase.Callback(this.OnPurchaseFail);
            this.shop.purchaseCancelEvent -= new ShopBase.Callback(this.OnPurchaseCancel);
            this.shop.purchaseRestoreEvent -= new ShopBase.Callback(this.OnrestorePurchaseFinish);
        }
        if (this.shopInternal != null)
        {
            this.shopInternal.purchaseCompleteEvent -= new ShopBase.Callback(this.OnPurchaseCompleted);
        }
        if (ShopManager.OnProductPurchased != null)
        {
            ShopManager.OnProductPurchased -= new ShopManager.ProductPurchasedAction(this.SoundEffectPurchased);
        }
    }
    public void SoundEffectPurchased(Product prod)
    {
        // Purchases delivered after a restore has finished make no sound.
        if (!this.restorePurchaseFinish)
        {
            SoundExtensions.PlayEffect(this.purchasedEffect, true);
        }
    }
    //Load shop responce from network
    private void Load(ShopResponse response)
    {
        // The server time is kept so the next request can send it and receive 304 when nothing has
        // changed.
        currentInventory.lastUpdate = response.time;
        currentInventory.products = response.products;

        // The whole inventory, timestamp included, is cached as JSON so LoadCache can rebuild it
        // on the next start.
        PlayerPrefs.SetString("inventory_cached", MiniJSON.jsonEncode(currentInventory));
        PlayerPrefs.Save();

        OnProductsLoaded(true);
    }
    //Load local cache
    private void LoadCache()
    {
        string cached = PlayerPrefs.GetString("inventory_cached");        
        if (!string.IsNullOrEmpty(cached))
        {
            // The cache takes priority over the bundled config. If neither exists,
            // currentInventory keeps its serialized value.
            currentInventory = MiniJsonExtensions.toObject<ProductsCache>(cached);
        }
        else if (config != null)
        {
            currentInventory = MiniJsonExtensions.toObject<ProductsCache>(config.text);
        }
    }
    private void OnProductsLoaded(bool effect)
    {
        if (shop != null)
        {
            if (GameSettings.debugMode)
                Debug.Log("OnVerifyProducts:" + currentInventory.products.Length.ToString());
            // Each load, cached or fresh, asks the store shop to verify the product list before
            // listeners are told.
            shop.VerifyProducts(currentInventory.products);
        }
        if (EventDelegate.IsValid(productsLoadedEvent))
            EventDelegate.Execute(productsLoadedEvent);
    }
    public void FetchProducts()
    {
        // When offline, a coroutine polls once per second and sends the request as soon as the
        // network is reachable.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            StartCoroutine(RefreshCurrencyAndPrice());
        }
        else
        {
            FetchProductsCont();
        }
    }
    private void FetchProductsCont()
    {
        StopCoroutine(RefreshCurrencyAndPrice());
        Request request = NetworkController.Instance.CreateRequest();
        // The last update time goes out in field "z" so the server can answer 304 for an unchanged
        // catalog.
        request.AddField("z", currentInventory.lastUpdate);
        NetworkController.Instance.GenericSend<ShopResponse>(request, NetworkController.BASE_URL + METHOD_SHOP, OnGetProducts);
    }

    private void OnGetProducts(ShopResponse response)
    {
        // A null response is ignored and the cached catalog stays in use.
        if (response == null)
        {
            return;
        }

        string msg = string.Empty;
        if (GameSettings.debugMode)
            Debug.Log("ShopResponse response :" + response.code.ToString());

        // Only 200 replaces the catalog; 304 keeps it; every other code logs the server message.
        switch (response.code)
        {
            case 200:
                LoadShop(response, ref msg);
                break;
            case 304://content isn't changed since last update
                break;
            case 401:
            case 500:
            default:
                Debug.LogError(response.message);
                break;
        }

        // A non-empty msg is broadcast together with the response's error_code.
        if (!string.IsNullOrEmpty(msg))
        {
            Messenger.Broadcast<string, int>("ShowMessage", msg, response.error_code);
        }
    }

    public void Purchase(Product item)
    {
        if (item == null)
        {
            if (GameSettings.debugMode)
                Debug.LogWarning("Undefined product");
            return;
        }

        // Products with an external price go through the store shop; all others go through the
        // internal shop.
        if (item.externalPrice != null)
        {
            if (shop != null)
            {
                // A non-empty price_currency is the same test OnVerifyProducts uses to treat
                // verification as done. Without it the product cannot be bought, and the no-access
                // message is shown instead.
                if (!string.IsNullOrEmpty(item.price_currency))
                {
                    if (Application.internetReachability == NetworkReachability.NotReachable)
                    {
                        PopupStack.Instance.ShowMessage(Localization.Get("const_error_noAccess"));
                    }
                    else
                    {
                        // The blocker stays up until a completion, failure or cancel callback
                        // hides it.
                        PopupStack.Instance.ShowBlocker();
                        shop.Purchase(item);
                    }
                   
                }
                else
                {
                    PopupStack.Instance.ShowMessage(Localization.Get("const_error_noAccess"));
                }
                    
                    
            }
            else
            {
                if(GameSettings.debugMode)
                    Debug.LogWarning("There is no shop defined for this pratform");
            }
        }
        else
        {
            if (shopInternal != null)
            {
                shopInternal.Purchase(item, false);
            }
            else
            {
                if (GameSettings.debugMode)
                    Debug.LogWarning("There is no internal shop");
            }
        }
    }
    private void LoadShop(ShopResponse response, ref string msg)
    {
        Load(response);
    }
    public Product Find(string sku)
    {
        // Empty or null sku returns null; Array.Find also returns null when no product matches.
        if(string.IsNullOrEmpty(sku)) return null;

        return Array.Find(currentInventory.products, delegate(Product p) {
            return p.sku == sku;
		});
    }
    public Product FindByExternalSKU(string sku)
    {
        return Array.Find(currentInventory.products, delegate(Product p) {
            // Matches on the store-side SKU, skipping products without an external price.
            return p.externalPrice != null && p.externalPrice.sku == sku;
        });
    }
    public Product[] GetCurrentProducts()
    {
        return currentInventory.products;
    }
    public List<Product> GetProductsByCategory(string category)
    {
        // Builds a new list each call, so callers can change it without touching the catalog.
        return new List<Product>(currentInventory.products).FindAll(delegate(Product p) {
            return p.categories.Contains(category);
		});
    }
    /// <summary>
    /// Raised once per completed purchase with the resolved product; this manager's
    /// SoundEffectPurchased is one subscriber.
    /// </summary>
    public static event ShopManager.ProductPurchasedAction OnProductPurchased;
    /// <summary>
    /// Outcomes of a restore, each mapped to a localized message in CheckRestorePurchase.
    /// </summary>
    private enum RestoreState
    {
        Fail,
        Succeded,
        Cancel,
        NoItem,
        TimeOut
    }

    /// <summary>
    /// Ends a running restore window. With finish true it reports NoItem, otherwise Succeded. Both
    /// calls clear whileRestore, so a second call does nothing.
    /// </summary>
    public void CheckSomeRestore(bool finish=false) {
        if (finish && whileRestore)
        {
             whileRestore = false;
            CheckRestorePurchase(RestoreState.NoItem);
            return;
        }
        if (whileRestore) {           
            whileRestore = false;
            CheckRestorePurchase(RestoreState.Succeded);
        }
    }
    private void OnPurchaseCompleted(string sku)
    {
        if (string.IsNullOrEmpty(sku))
        {
            Debug.LogError("OnPurchaseCompleted sku was null or empty !!!");
        }

        try
        {
            // Completion callbacks may carry either the catalog SKU or the store SKU, so both
            // lookups are tried in that order.
            Product p = Find(sku);
            if (p == null)
            {
                p = FindByExternalSKU(sku);
            }
            // Purchases replayed during a restore are not logged as new revenue.
            if (!whileRestore)
            {
                if (shop.fireBussinesEvent)
                {                 
                    try
                    {
                        // The price is sent in hundredths; for example, quantity 0.99 becomes 99.
                        // The flag is cleared only after a successful send, so a failed send
                        // leaves it set for the next completion.
                        AnaliticsManager.Instance.LogGA_BusinessEvent(sku, p.price_currency, Convert.ToInt32(p.externalPrice.quantity * 100f));
                            shop.fireBussinesEvent = false;
                    }
                    catch (Exception ex)
                    {
                        if (GameSettings.debugMode)
                        {
                            Debug.LogError(ex);
                        }
                    }
                }
            }

            PopupStack.Instance.HideBlocker(null);


            if (p == null)
            {
                if (GameSettings.debugMode)
                {
                    PopupStack.Instance.ShowMessage("Product not found");
                }
                Debug.LogError("OnPurchase Product Not found: " + sku);
            }
            // Non-consumables are chosen by SKU substring in this order: a SKU containing both
            // "ship" and "char" goes to ShipsController. isConsumable uses the same three
            // substrings.
            if (p != null && Instance.isConsumable(p) == false)
            {
                if (p.sku.Contains("ship")) // ships
                {
                    ShipsController.Instance.OnPurchaseComplete(p);
                }
                else if (p.sku.Contains("char"))
                {
                    PlayersController.Instance.OnPurchaseComplete(p);
                }
                else if (p.sku.Contains("remove_ads"))
                {
                    Debug.Log("OnPurchaseCompleted - remove_ads");
                    AdditionalController.Instance.OnPurchaseComplete(p);
                    Debug.Log("OnPurchaseCompleted - remove_ads");
                }
            }
            foreach (Item item in p.items)
            {
                if (string.IsNullOrEmpty(item.sku))
                {
                    Debug.LogError("Item.sku is null");
                }
                else
                {

                    // Each item has its own try, so a failing item does not stop the items after
                    // it.
                    try
                    {
                        if (item.sku.Contains("move"))
                        {
                            // Extra moves are added to the level's move limit; FirstSaveMoves is
                            // true only for the first such purchase, when the counter reaches 1.
                            GameController.Instance.levelData.finishLevelUnderNSteps += item.quantity;
                            GameAnaliticsParametrProcessor.FirstSaveMovesCount++;
                            GameAnaliticsParametrProcessor.FirstSaveMoves = GameAnaliticsParametrProcessor.FirstSaveMovesCount == 1;
                            try
                            {
                                if (outOfMovesAnalit != null)
                                {
                                    outOfMovesAnalit.TriggerEvent();
                                }
                            }catch(Exception e) 
                            {
                                Debug.LogException(e);
                            }
                            // Runs after the analytics trigger and before the floating text, so
                            // the save-me popup closes and the timer restarts once the moves are
                            // added.
                            CloseSaveMe();
                            try
                            {
                                AnimatedText.Instance.QueueText(String.Format(Localization.Get("lbl_+x_moves"), item.quantity));
                            }catch(Exception e)
                            {
                                Debug.LogException(e);
                            }
                        }
                        else if (item.sku.Contains("time"))
                        {
                            // Adds one second more than bought; for example, quantity 10 extends
                            // the limit by 11 seconds.
                            GameController.Instance.levelData.finishLevelUnderNSeconds += item.quantity + 1;
                            GameAnaliticsParametrProcessor.FirstSaveTimeCount++;
                            GameAnaliticsParametrProcessor.FirstSaveTime = GameAnaliticsParametrProcessor.FirstSaveTimeCount == 1;
                            try
                            {
                                if (outOfTimeAnalit != null)
                                {
                                    outOfTimeAnalit.TriggerEvent();
                                }
                            }catch(Exception e)
                            {
                                Debug.LogException(e);
                            }
                            CloseSaveMe();
                            try
                            {
                                AnimatedText.Instance.QueueText(String.Format(Localization.Get("lbl_+y_seconds"), item.quantity));
                            }catch(Exception e)
                            {
                                Debug.LogException(e);
                            }
                        }
                        else if (item.sku.Contains("bozon"))//bozon
                        {
                            try
                            {
                                if (fillTrigger != null)
                                {
                                    fillTrigger.TriggerEvent();
                                }
                            }
                            catch(Exception e) 
                            {
                                Debug.LogException(e);
                            }
                            // Energy is set to the maximum and the restore timer cleared, then
                            // both change events fire so listeners refresh before the refill popup
                            // closes.
                            EnergySystem.Instance.currentEnergy = EnergySystem.GetMaxEnergy();
                            EnergySystem.Instance.ClearTime();
                            EnergySystem.Instance.energyChangedEvent.Invoke(EnergySystem.Instance.currentEnergy);
                            EnergySystem.Instance.restoreTimerChangedEvent.Invoke(EnergySystem.Instance.RestoreTimer);
                            PopupStack.Instance.ClosePopup<EnergyRefillPopup>();                           
                            PopupStack.Instance.ShowMessage(Localization.Get("lbl_successful_buy_energy"));
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.Log("Error in Shop manager methop foreach \n error: " + ex.Message);
                        Debug.LogException(ex);
                    }
                }
            }

            if (ShopManager.OnProductPurchased != null)
            {
                ShopManager.OnProductPurchased(p);
            }
            // Closes any open restore window as NoItem; outside a restore, whileRestore is false
            // and nothing happens.
            CheckSomeRestore(true);
        }
        catch (Exception ex)
        {
            // Any exception in the handler is caught here; its message is shown only in debug
            // mode, and the log line leaves out the exception details.
            if (GameSettings.debugMode)
            {
                PopupStack.Instance.ShowMessage("Error in Shop manager methop OnPurchaseCompleted \n error:" +  ex.Message);
            }
            Debug.Log("Error in Shop manager methop OnPurchaseCompleted \n error: ");
            
        }

    }
    /// <summary>
    /// Refreshes the HUD, closes the top popup and restarts the level timer and burn check, so play
    /// continues after a save-me purchase.
    /// </summary>
    private void CloseSaveMe()
    {
        if (GameController.RefreshHUD != null)
        {
            GameController.RefreshHUD();
        }
        PopupStack.Instance.ClosePopup();
        GameController.Instance.StartTimer();
        GameController.Instance.CheckBurn();
    }
    public string GetPriceBySku(string sku)
    {
        Product p = Find(sku);       
        if (p != null)
        {
            if (p.price_currency != null)
            {
                // Formats the store amount and currency; for example, quantity 0.99 with currency
                // "USD" gives "0.99 USD".
                return p.externalPrice.quantity.ToString() + " " + p.price_currency;
            }
            else
            {
                if (GameSettings.debugMode)
                {
                    Debug.Log("p.price_currency == null)");
                }
            }
                // A product found without a currency triggers a new catalog request; the caller
                // gets the n/a label this time.
                FetchProductsCont();
        }
        if (GameSettings.debugMode)
        {
            Debug.Log("p.price_currency == null-2)");
        }
        
        return Localization.Get("lbl_price_n_a");
    }
    public bool isConsumable(Product p)
    {
        // Same substring rule as the unlock dispatch in OnPurchaseCompleted; every other SKU
        // counts as consumable.
        if (p.sku.Contains("ship") || p.sku.Contains("char") || p.sku.Contains("remove_ads"))
        {
            return false;
        }
        return true;
    }
    public void RestorePurchase()
    {
        // Both controllers are told to cancel any pending purchase before the restore starts.
        ShipsController.Instance.OnPurchaseFailCancel();
        PlayersController.Instance.OnCancelFaildePurchase();
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            PopupStack.Instance.ShowMessage(Localization.Get("const_error_noAccess"));
        }
        else
        {
            StopCoroutine(this.WhilePurchaseRestore());
            // The flag must be set before the restore starts, or CheckRestorePurchase would ignore
            // the result.
            this.markRestorePurchase = true;
            PopupStack.Instance.ShowBlocker();
            this.shop.RestoreCompleatedPurchase();
            // The timer bounds the restore: if no callback ends it first, it reports TimeOut after
            // GameSettings.restoreTimeOut seconds.
            StartCoroutine(this.WhilePurchaseRestore(GameSettings.restoreTimeOut));
        }
    }
    private void OnrestorePurchaseFinish(string state)
    {
        this.restorePurchaseFinish = true;
    }
    private void CheckRestorePurchase(RestoreState restoreState = RestoreState.NoItem)
    {
        // Acts only once per RestorePurchase; fail or cancel callbacks outside a restore are
        // ignored here.
        if (!this.markRestorePurchase)
            return;
        this.markRestorePurchase = false;
        StopCoroutine(this.WhilePurchaseRestore());
        PopupStack.Instance.HideBlocker(null);
        if (restoreState == RestoreState.Succeded)
            PopupStack.Instance.ShowMessage(Localization.Get("const_all_purchase_restore_succeded"));
        else if (restoreState == RestoreState.NoItem)
            PopupStack.Instance.ShowMessage(Localization.Get("const_all_purchase_no_item"));
        else if (restoreState == RestoreState.Fail)
            PopupStack.Instance.ShowMessage(Localization.Get("const_all_purchase_fail"));
        else if (restoreState == RestoreState.Cancel)
            PopupStack.Instance.ShowMessage(Localization.Get("const_all_purchase_cancel"));
        else if (restoreState == RestoreState.TimeOut)
        {
            if (restorePurchaseFinish)
            {
                PopupStack.Instance.ShowMessage(Localization.Get("const_all_purchase_no_item"));
            }
            else
            {
                PopupStack.Instance.ShowMessage(Localization.Get("const_all_purchase_no_item"));
            }
        }
        // Cleared on every handled result, so the next restore starts with completion sounds
        // enabled.
        this.restorePurchaseFinish = false;
    }
    private void OnPurchaseCompleted()
    {
        // Requests a fresh catalog through the reachability check in FetchProducts.
        this.FetchProducts();
    }
    //Error code description:
    // http://developer.android.com/reference/com/android/vending/billing/IabHelper.html
    private void OnPurchaseFail(string error_code)
    {
        // Fail listeners run before the blocker is hidden. Error code "7" starts a restore, and
        // any other code ends a running restore as Fail.
        EventDelegate.Execute(this.onFailPurchase);
        PopupStack.Instance.HideBlocker(null);
        if (error_code == "7")
            this.RestorePurchase();
        else
            this.CheckRestorePurchase(RestoreState.Fail);
    }
    private void OnPurchaseCancel(string sku)
    {
        PopupStack.Instance.HideBlocker(null);
        // Ends a marked restore as Cancel; a normal purchase cancel only removes the blocker.
        this.CheckRestorePurchase(RestoreState.Cancel);
    }
    private IEnumerator WhilePurchaseRestore(float time = 13f)
    {
        // Marks the restore window open before waiting; after the wait, a restore not yet handled
        // reports TimeOut.
        this.whileRestore = true;
        yield return new WaitForSeconds(time);
        this.CheckRestorePurchase(RestoreState.TimeOut);
        this.whileRestore = false;
    }
    
    public void OnVerifyProducts()
    {
        if (verifyCompleted)
            return;           

        // Verification counts as complete once any product has a currency; until then, each call
        // asks the store to verify again.
        Product p = Array.Find(currentInventory.products, delegate(Product p1) {
            return string.IsNullOrEmpty(p1.price_currency) == false;
		});
        if (p != null)
        {
            verifyCompleted = true;
        } else 
        {
            if (GameSettings.debugMode)
                Debug.Log("OnVerifyProducts:" + currentInventory.products.Length.ToString());
            shop.VerifyProducts(currentInventory.products);
        }
    }
    public void VerifyProductsStart()
    {          
        if (GameSettings.debugMode)
            Debug.Log("VerifyProductsStart:" + currentInventory.products.Length.ToString());
        // Starts verification on every call, without checking verifyCompleted.
        shop.VerifyProducts(currentInventory.products);
    }
    public void RefreshProductPrice()
    {
        // Checks only the first product: a null currency there triggers a catalog refresh.
        if (currentInventory.products.Length > 0)
        {
            if (currentInventory.products[0] != null)
            {
                if (currentInventory.products[0].price_currency == null)
                    FetchProducts();
            }
        }
    }
    private IEnumerator RefreshCurrencyAndPrice()
    {
        while (true)
        {
            // Waits before each check, so even when reachable the request is sent about one second
            // later, and then the loop ends.
            yield return new WaitForSeconds(1.0f);
            if (GameSettings.debugMode)
                Debug.Log("SendResponce again");
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                FetchProductsCont();
                break;
            }
        }
    }

    public void AutoConsumeTransactin(bool activate)
    {
        // Forwards the auto-consume setting to the store shop.
        shop.AutoConsumeTransAct(activate);
    }
    public void AutoConsumeTransactinForce()
    {
        // Asks the store shop to complete all pending transactions now.
        shop.ComleteAllTransAction();
    }
}
