using BasketApi.Models;
using System.Collections.Generic;

namespace BasketApi.Offers
{
    /// <summary>
    /// Implementations change the passed items in place and report whether any item got a discount.
    /// </summary>
    public interface IOffer
    {
        bool ApplyOffer(IList<BasketItem> items);
    }

    /// <summary>
    /// BuyNGetDiscountOffer implements IOffer directly rather than deriving from this class.
    /// </summary>
    public abstract class Offer : IOffer
    {
        protected Offer()
        {
        }

        /// <summary>
        /// Apply discount to the items, if eligible
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public abstract bool ApplyOffer(IList<BasketItem> items);
    }
}
