/*
 * Holds a fixed list of offers and applies them to basket items. Discount flags are cleared first,
 * then each offer runs in list order, so an item discounted by an earlier offer is skipped by
 * later ones.
 */
using BasketApi.Models;
using BasketApi.Offers;
using System.Collections.Generic;

namespace BasketApi.Services
{
    public interface IOfferService
    {
        IList<IOffer> GetOffers();

        void ApplyOffers(IList<BasketItem> items);
    }

    public class OfferService : IOfferService
    {
        private IList<IOffer> offers = new List<IOffer>();

        public OfferService()
        {
            offers = new List<IOffer>()
            {
                new BuyNGetDiscountOffer(buyTypeId: 1, discountTypeId: 3, buyQuantity: 2, discountPercentage: 50),
                new BuyNGetDiscountOffer(buyTypeId: 2, discountTypeId: 2, buyQuantity: 3, discountPercentage: 100),
            };
        }

        public void ApplyOffers(IList<BasketItem> items)
        {
            // Clearing the flags means repeated totals start from product prices instead of
            // stacking discounts.
            foreach (var item in items)
            {
                item.Discounted = false;
            }

            foreach (var offer in offers)
            {
                offer.ApplyOffer(items);
            }
        }

        public IList<IOffer> GetOffers()
        {
            return offers;
        }


    }
}
