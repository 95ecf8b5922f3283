/*
 * A basket id with one item entry per unit added.
 */
using System.Collections.Generic;

namespace BasketApi.Models
{
    public class Basket
    {
        public int Id { get; set; }

        public IList<BasketItem> Items { get; set; } = new List<BasketItem>();
    }
}
