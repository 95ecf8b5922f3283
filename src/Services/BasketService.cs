using BasketApi.Models;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BasketApi.Services
{
    public interface IBasketService
    {
        double Total(Basket basket);

        Basket GetBasket(int basketId = -1);

        void AddItem(Basket basket, Product product, int quantity = 1);
    }

    /// <summary>
    /// Baskets live only in this in-memory list. Synchronized locks these methods on the instance,
    /// which is shared as a singleton.
    /// </summary>
    public class BasketService : IBasketService
    {
        private readonly IOfferService offerService;

        private IList<Basket> baskets = new List<Basket>();

        public BasketService(IOfferService offerService)
        {
            this.offerService = offerService;
        }

        /// <summary>
        /// A quantity of zero or less adds nothing. Storing each unit separately lets offers count
        /// and discount units one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddItem(Basket basket, Product product, int quantity = 1)
        {
            for (var i = 0; i < quantity; i++)
            {
                var b = new BasketItem(product);
                basket.Items.Add(b);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Basket GetBasket(int basketId = -1)
        {
            // if -1, create a new basket for the customer
            Basket basket = null;
            // Only -1 creates a basket. Any other id that is not found returns null.
            if (basketId == -1)
            {
                // The new id is the highest id plus 1. For example, ids 1, 2 and 5 give 6, and an
                // empty list gives 1.
                basket = new Basket();
                // Ineffecient cuz we'd have to do full scan for check and resort IDs on remove
                // This should basically never happen so EZ it
                basket.Id = (baskets.Count > 0 ? baskets.Max(b => b.Id) + 1 : 1);
                baskets.Add(basket);
            }
            else
            {
                basket = baskets.FirstOrDefault(b => b.Id == basketId);
            }

            return basket;
        }

        /// <summary>
        /// Calculate the total cost of the products in the basket while applying discounts if any.
        /// </summary>
        /// <param name="basket"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public double Total(Basket basket)
        {
            // Offers are reapplied on every call, so units added since the last total are
            // included. Stored discounts are changed on the items themselves.
            offerService.ApplyOffers(basket.Items);
            return basket.Items.Sum(a => a.Price);
        }
    }
}
