/*
 * Configures the host. It registers MVC, the three services and Swagger document generation, then
 * builds the request pipeline: error handling, Swagger and its UI, HTTPS redirection, and MVC
 * routing last.
 */
using System;
using BasketApi.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.HttpsPolicy;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;

namespace BasketApi
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            // Endpoint routing is turned off so that UseMvc below can route requests through the
            // controllers' attribute routes.
            services.AddMvc(options => options.EnableEndpointRouting = false)
            .SetCompatibilityVersion(CompatibilityVersion.Version_2_1);

            // A singleton keeps the basket list alive between requests. A scoped or transient
            // registration would give each request an empty list, and ids returned by Create would
            // not be found later.
            services.AddSingleton<IBasketService, BasketService>();
            services.AddSingleton<IProductService, ProductService>();
            services.AddSingleton<IOfferService, OfferService>();

            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new OpenApiInfo { Title = "Basket API", Version = "v1" });
            });

        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IHostingEnvironment env)
        {
            // Detailed error pages appear only in Development. In other environments HSTS headers
            // are sent instead.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseHsts();
            }

            app.UseSwagger();
            // The endpoint must name the same "v1" document that AddSwaggerGen registers, or the
            // UI has nothing to load.
            app.UseSwaggerUI(c =>
            {
                c.SwaggerEndpoint("/swagger/v1/swagger.json", "Basket API V1");
            });

            app.UseHttpsRedirection();
            app.UseMvc();
        }
    }
}
