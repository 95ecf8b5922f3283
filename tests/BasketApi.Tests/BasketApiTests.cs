/*
 * Integration tests that host the API in an in-memory TestServer and drive it over HTTP, with one
 * test resolving the basket and product services straight from the server's container. xUnit
 * builds a new class instance, and so a new server, for each test, which is why every test can
 * expect basket ids to start at 1.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BasketApi.Services;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BasketApi.Tests
{
    public class BasketApiTests
    {
        private readonly TestServer server = new TestServer(Program.CreateWebHostBuilder(new string[0]));

        /// <summary>
        /// Sends one request on a fresh client, fails the test unless the status matches expected,
        /// and returns the body as text for value checks.
        /// </summary>
        private async Task<string> Send(HttpMethod method, string url, HttpStatusCode expected = HttpStatusCode.OK)
        {
            var response = await this.server.CreateClient().SendAsync(new HttpRequestMessage(method, url));
            Assert.Equal(expected, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task CreateAnswersNewIds()
        {
            Assert.Equal("1", await Send(HttpMethod.Post, "/api/Basket/Create"));
            Assert.Equal("2", await Send(HttpMethod.Post, "/api/Basket/Create"));
            // 2000 creates run in parallel on thread-pool tasks, so any duplicate id from racing
            // requests would lower the distinct count below 2000.
            var ids = await Task.WhenAll(Enumerable.Range(0, 2000).Select(i => Task.Run(() => Send(HttpMethod.Post, "/api/Basket/Create"))));
            Assert.Equal(2000, ids.Distinct().Count());
        }

        [Fact]
        public async Task AddToBasketAddsOrAnswersNotFound()
        {
            await Send(HttpMethod.Post, "/api/Basket/Create");
            Assert.Equal("Added", await Send(HttpMethod.Put, "/api/Basket/AddToBasket?basketId=1&productId=1&amount=2"));
            // Basket 1 exists here, so the NotFound must come from product 9.
            await Send(HttpMethod.Put, "/api/Basket/AddToBasket?basketId=1&productId=9&amount=2", HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task TotalAppliesOffersOnEveryCall()
        {
            await Send(HttpMethod.Post, "/api/Basket/Create");
            await Send(HttpMethod.Put, "/api/Basket/AddToBasket?basketId=1&productId=1&amount=2");
            await Send(HttpMethod.Put, "/api/Basket/AddToBasket?basketId=1&productId=3&amount=1");
            await Send(HttpMethod.Put, "/api/Basket/AddToBasket?basketId=1&productId=2&amount=8");
            Assert.Equal("9", await Send(HttpMethod.Get, "/api/Basket/total?basketId=1"));
            // Asking twice must give the same total, so computing it must not change the basket.
            Assert.Equal("9", await Send(HttpMethod.Get, "/api/Basket/total?basketId=1"));
            // Only basket 1 was created in this test, so basket 5 must answer NotFound.
            await Send(HttpMethod.Get, "/api/Basket/total?basketId=5", HttpStatusCode.NotFound);
        }

        [Fact]
        public async Task SwaggerListsRoutes()
        {
            Assert.Contains("/api/Basket/AddToBasket", await Send(HttpMethod.Get, "/swagger/v1/swagger.json"));
        }

        [Fact]
        public async Task ValuesAnswersSample()
        {
            Assert.Equal("[\"value1\",\"value2\"]", await Send(HttpMethod.Get, "/api/values"));
            Assert.Equal("value", await Send(HttpMethod.Get, "/api/values/5"));
        }

        [Theory]
        [InlineData(1, 1, 1, 2.95)]
        [InlineData(2, 0, 2, 3.10)]
        [InlineData(0, 6, 0, 5.75)]
        public void OffersApply(int butter, int milk, int bread, double total)
        {
            // Uses the services directly, skipping HTTP, so totals come back as doubles.
            var basketService = this.server.Services.GetRequiredService<IBasketService>();
            var productService = this.server.Services.GetRequiredService<IProductService>();
            var basket = basketService.GetBasket();
            basketService.AddItem(basket, productService.GetProduct(1), butter);
            basketService.AddItem(basket, productService.GetProduct(2), milk);
            basketService.AddItem(basket, productService.GetProduct(3), bread);
            // The last argument compares to 2 decimal places, which absorbs floating-point error
            // in the double total.
            Assert.Equal(total, basketService.Total(basket), 2);
        }
    }
}
