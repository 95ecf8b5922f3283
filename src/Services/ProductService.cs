/*
 * In-memory product catalogue seeded with three products in the constructor. Lookups scan the list
 * by id.
 */
using BasketApi.Models;
using System.Collections.Generic;
using System.Linq;

namespace BasketApi.Services
{
    public interface IProductService
    {
        Product GetProduct(int productId);
        IList<Product> GetAll();
    }

    public class ProductService : IProductService
    {

        private IList<Product> products = new List<Product>();

        public ProductService()
        {
            // Ids 1 to 3 are the product ids that the offers in OfferService match on.
            products.Add(new Product
            {
                Id = 1,
                Name = "Butter",
                Price = 0.8
            });

            products.Add(new Product
            {
                Id = 2,
                Name = "Milk",
                Price = 1.15
            });

            products.Add(new Product
            {
                Id = 3,
                Name = "Bread",
                Price = 1
            });
        }

        public IList<Product> GetAll()
        {
            // Returns the live list, not a copy, so callers share it with GetProduct.
            return products;
        }

        public Product GetProduct(int productId)
        {
            // Returns null for an unknown id, which BasketController turns into NotFound.
            return products.FirstOrDefault(p => p.Id == productId);
        }

    }
}
