using BasketApi.Models;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BasketApi.Offers
{
    public class BuyNGetDiscountOffer : IOffer
    {
        private int buyTypeId;

        private int discountTypeId;

        private int buyQuantity;

        private int discountPercentage;

        public BuyNGetDiscountOffer(int buyTypeId, int discountTypeId, int buyQuantity, int discountPercentage)
        {
            this.buyTypeId = buyTypeId;
            this.discountTypeId = discountTypeId;
            this.buyQuantity = buyQuantity;
            this.discountPercentage = discountPercentage;
        }

        /// <summary>
        /// Generic method to apply a "Buy N of product X, get discount on product Y" offer.
        /// This method can support offer of the above form on the same type of product (such as Buy N products, get discount on N products)
        /// Limitation: a basket with 4 Milk on a 1 Milk for 0.5 bread offer is 4 milk + 2 bread if (2 milk then two milk wth discoutned bread) then 2 milk then two milk with discounted bread
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public bool ApplyOffer(IList<BasketItem> items)
        {
            var discountApplied = false;

            // buy type
            IEnumerable<BasketItem> buys = items.Where(i => i.Product.Id == this.buyTypeId);

            // discounting
            IEnumerable<BasketItem> discounts = items.Where(i => i.Product.Id == this.discountTypeId);

            // check if offer is eligible
            int timesApplicable = buys.Count() / (buyTypeId == discountTypeId ? buyQuantity + 1 : buyQuantity);
            // When buy and discount types are the same, the discounted unit is part of the group.
            // For example, 8 milk on buy 3 gives 8 / 4 = 2 applications. With different types, 5
            // butter on buy 2 gives 2. With different types, buyQuantity must be nonzero or this
            // divides by zero.
            for (int i = 0; i < timesApplicable; i++)
            {
                IEnumerable<BasketItem> applicableDiscount = null;

                // if both buy and discount type are the same
                if (buyTypeId == discountTypeId)
                {
                    // With 8 milk and 2 applications, the first 6 are skipped and the last 2 are
                    // candidates. The same skip is used in every pass.
                    applicableDiscount = discounts.Skip(timesApplicable * this.buyQuantity);
                }
                else
                {
                    applicableDiscount = discounts;
                }

                // Skipping discounted items keeps each unit to one discount per run, across all
                // offers.
                BasketItem discount = applicableDiscount.Where(a => a.Discounted == false).FirstOrDefault();
                if (discount != null)
                {
                    // For example, 50% on bread at 1.0 gives 0.5, and 100% on milk gives 0.
                    discount.Price = discount.Product.Price - (discount.Product.Price * ((double)this.discountPercentage / 100));
                    discountApplied = true;
                }
            }
            // True only if at least one item was discounted.
            return discountApplied;
        }
    }
}
