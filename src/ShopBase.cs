/*
 * An abstract store component. Subclasses check prices, buy, restore and consume, and they report
 * through four string callbacks that may be unset, so each call needs a null check.
 */
using UnityEngine;

// A store that sells the catalogue's products for real money.
public abstract class ShopBase : MonoBehaviour
{
    public delegate void Callback(string value);
    public Callback purchaseCompleteEvent;
    public Callback purchaseFailEvent;
    public Callback purchaseCancelEvent;
    public Callback purchaseRestoreEvent;
    /// <summary>
    /// ShopGoogle sets this to true at the start of each purchase.
    /// </summary>
    public bool fireBussinesEvent;

    public abstract void VerifyProducts(Product[] products);
    public abstract void Purchase(Product product);
    public abstract void RestoreCompleatedPurchase();
    public abstract void AutoConsumeTransAct(bool activate);
    public abstract void ComleteAllTransAction();
}
