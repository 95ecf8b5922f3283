/*
 * One unit of a product in a basket, priced either at the product's price or at a stored
 * discounted price.
 */
namespace BasketApi.Models
{
    /// <summary>
    /// Holds product and any discounts added to that product
    /// </summary>
    public class BasketItem
    {
        private double price;

        public BasketItem(Product product)
        {
            this.Product = product;
        }

        public Product Product { get; }

        public bool Discounted { get; set; }

        public double Price
        {
            get
            {
                // Setting Price also sets Discounted. Clearing Discounted brings back the product
                // price without erasing the stored value.
                if (!Discounted)
                {
                    return this.Product.Price;
                }
                return this.price;
            }

            set {
                this.price = value;
                this.Discounted = true;
            }
        }
    }
}
