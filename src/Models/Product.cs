/*
 * Product data whose setters only this assembly can use.
 */
namespace BasketApi.Models
{
    public class Product
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public double Price { get; internal set; }
    }
}
