/*
 * HTTP endpoints under api/Basket to create a basket, add units of a product to it and read its
 * discounted total. A client calls Create to get an id, then passes that id to AddToBasket and
 * total. The basket and product services are singletons, so baskets persist across requests.
 */
using System;
using BasketApi.Models;
using BasketApi.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace BasketApi.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class BasketController : ControllerBase
    {
        private readonly IBasketService basketService;
        private readonly IProductService productService;

        public BasketController(IBasketService basketService, IProductService  productService)
        {
            this.basketService = basketService;
            this.productService = productService;
        }

        // POST /Create
        [HttpPost]
        [Route("Create")]
        public IActionResult Create()
        {
            // -1 asks the service for a new basket. Its id is one more than the largest existing
            // id, or 1 when there are none.
            var b = basketService.GetBasket(-1);
            return Ok(b.Id);
        }

        // PUT AddToBasket
        [HttpPut]
        [Route("AddToBasket")]
        public IActionResult AddToBasket(int basketId, int productId, int amount)
        {
            try
            {
                var b = basketService.GetBasket(basketId);
                var p = productService.GetProduct(productId);

                // An unknown basket or product id gives NotFound. An amount of zero or less adds
                // nothing but still returns "Added".
                if (b == null || p == null)
                {
                    return NotFound();
                }

                basketService.AddItem(b, p, amount);
            }
            catch (Exception e)
            {
                return NotFound();
            }
            
            return Ok("Added");
        }

        [HttpGet]
        [Route("total")]
        public IActionResult Total(int basketId)
        {
            var total = 0.0;
            try
            {
                var b = basketService.GetBasket(basketId);
                // An unknown id makes Total throw on the null basket, which the catch below turns
                // into NotFound. Example: 2 butter and 1 bread give 0.8+0.8+0.5 = 2.1.
                total = Math.Round(basketService.Total(b), 2);
            }
            catch (Exception e)
            {
                return NotFound();
            }

            return Ok(total);
        }
    }
}
