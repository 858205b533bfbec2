// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): no ad network and no billing. Each
// step prints one line; billing answers unpaid, and a purchase completes only through a test's own
// call of CompletePurchase, which goes through the processor set on the interstitial.
using System;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		readonly string adUnitId;
		public BannerView(string adUnitId) => this.adUnitId = adUnitId;
		public void LoadAd() => Console.WriteLine("[ads] banner loaded: " + adUnitId);
		public void Show() => Console.WriteLine("[ads] banner shown");
		public void Hide() => Console.WriteLine("[ads] banner hidden");
	}

	public class InterstitialAd
	{
		public static InterstitialAd shown;
		readonly string adUnitId;
		bool loaded;
		IDefaultInAppPurchaseProcessor processor;

		public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

		public void SetInAppPurchaseProcessor(IDefaultInAppPurchaseProcessor processor) => this.processor = processor;

		public void LoadAd()
		{
			loaded = true;
			Console.WriteLine("[ads] interstitial loaded: " + adUnitId);
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			loaded = false;
			shown = this;
			Console.WriteLine("[ads] interstitial shown");
		}

		public void CompletePurchase(string sku)
		{
			if (processor != null && processor.IsValidPurchase(sku))
				processor.ProcessCompletedInAppPurchase(new PurchaseResult { sku = sku });
		}

		class PurchaseResult : IInAppPurchaseResult
		{
			internal string sku;
			public void FinishPurchase() => Console.WriteLine("[ads] purchase finished: " + sku);
		}
	}

	public interface IDefaultInAppPurchaseProcessor
	{
		bool IsValidPurchase(string sku);
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
	}

	public interface IInAppPurchaseResult
	{
		void FinishPurchase();
	}
}
