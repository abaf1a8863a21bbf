/*
 * Declares the contracts for two ways of handling purchases. A default processor validates a SKU
 * and receives a completed result, which it can finish. A custom processor receives a purchase and
 * records how it resolved, using a PurchaseResolutionType value.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    // In-App Purchase Interfaces
    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
		
        bool IsValidPurchase(string sku);
        
        string AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult
    {
        string ProductId { get; }
        void FinishPurchase();
    }

    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    public interface ICustomInAppPurchase
    {
        string ProductId { get; }
	    void RecordResolution(PurchaseResolutionType resolution);
	}

    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
