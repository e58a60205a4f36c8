/*
 * Configures the ASP.NET Core web host. ConfigureServices registers controllers with two global
 * filters, a CORS policy built from this machine's IPv4 addresses, Swagger generation,
 * compression, raised form and synchronous-I/O limits, and a Swagger UI index page that is patched
 * on each request with the response's CSP nonce. Configure builds the request pipeline in a fixed
 * order: security headers, then compression, exception handling, redirects and static files, then
 * routing, CORS, several custom middlewares, authentication, authorization and controllers, and
 * finally the Swagger middlewares for requests that no controller handled. The three static
 * lifecycle actions must be assigned before Configure runs, because Configure registers them only
 * once.
 */
using VELRITIX.Main.Launcher.SwaggerConfig;
using VELRITIX.UI.ApiGate.Infrastructure.Middleware;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.ResponseCompression;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using OBROVIK.Utility.Common.Filters;
using Swashbuckle.AspNetCore.Swagger;
using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.AspNetCore.SwaggerUI;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Microsoft.Extensions.Primitives;
using OBROVIK.UI.ApiGate.Infrastructure.Middleware;

namespace VELRITIX.Main.Launcher
{
   public class Startup
   {
      public Startup(IWebHostEnvironment env)
      {
      }

      /// <summary>
      /// Set by the hosting code before Configure runs. SetApplicationEventHandlers registers
      /// whichever non-null action each property holds at that moment, so a value assigned later is
      /// never called. The properties are static, so every Startup instance shares them.
      /// </summary>
      internal static System.Action ApplicationStartedHandler { get; set; }
      internal static System.Action ApplicationStoppingHandler { get; set; }
      internal static System.Action ApplicationStoppedHandler { get; set; }

      public void ConfigureServices(IServiceCollection services)
      {
         // Every controller action runs through both filters. They are added by type, so MVC
         // creates them and supplies their constructor dependencies from the service container.
         services.AddControllers(options =>
         {
            options.Filters.Add(typeof(AntiforgeryFilter));
            options.Filters.Add(typeof(WindowsAuthenticationFilter));
         });

         var hostApplicationLifetime = services.Where(s => s.ServiceType is IHostApplicationLifetime);

         // start explicitly CORS CONFIG
         services.AddCors(o =>
         {
            // This callback runs when the CORS options are first built, not at registration, so
            // the port lookup and the DNS query happen at that point.
            o.AddPolicy("OBROVIKPolicy", builder =>
            {

               var config = new OBROVIK.Main.Bootstrapper.Configuration();
               // Allows only the HTTP and HTTPS ports configured for "proc_replica", on localhost
               // and on each local IPv4 address. Requests from those origins may use any method
               // and any header.
               var allowOrigins = GetOrigins(config.GetPort("proc_replica"), config.GetPortHttps("proc_replica"));
               builder
                   .WithOrigins(allowOrigins)
                   .AllowAnyMethod()
                   .AllowAnyHeader();
            });
         });
         // end explicitly CORS CONFIG

         // Configure the Swagger generator
         services.AddSwaggerGen(c =>
         {
            SwaggerConfigurator.ConfigureSwaggerDocs(c);
         });

         services.AddSwaggerGenNewtonsoftSupport();

         // Enable compression
         // https://docs.microsoft.com/en-us/azure/app-service/app-service-web-better-performance-aspnet-core
         // https://docs.microsoft.com/en-us/aspnet/core/performance/response-compression?view=aspnetcore-5.0
         services.Configure<KestrelServerOptions>(options =>
         {
            // Kestrel otherwise throws on synchronous reads and writes of request and response
            // bodies; this setting lets code that makes such calls run.
            options.AllowSynchronousIO = true;
         });

         services.Configure<FormOptions>(x =>
         {
            // Setting both limits to their type maxima removes the caps on the number of form
            // fields and on multipart body length.
            x.ValueCountLimit = int.MaxValue;
            x.MultipartBodyLengthLimit = long.MaxValue;
         });

        services.AddMemoryCache();

        // Uses default options, under which responses over HTTPS are not compressed. The gzip
        // level is then raised to Optimal, which trades CPU time for smaller bodies.
        services.AddResponseCompression();
         services.Configure<GzipCompressionProviderOptions>(options =>
         {
            options.Level = CompressionLevel.Optimal;
         });

         services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();
         // Serves the Swagger UI page from an embedded index.html instead of the built-in one. The
         // delegate runs each time the page is requested, so it can read the current response
         // through IHttpContextAccessor.
         services.AddOptions<SwaggerUIOptions>().Configure<IHttpContextAccessor>(
            (swaggerUiOptions, httpContextAccessor) =>
            {
               swaggerUiOptions.IndexStream = () =>
               {
                  var result = string.Empty;
                  // The name must match the embedded file's namespace-qualified path. The using
                  // blocks dispose the stream once it has been read.
                  var streamResource = this.GetType().Assembly.GetManifestResourceStream("VELRITIX.Main.Launcher.SwaggerConfig.index.html");

                  using (var stream = streamResource)
                  {
                     using (var reader = new StreamReader(stream))
                     {
                        result = reader.ReadToEnd();
                     }
                  }

                  if (!string.IsNullOrEmpty(result))
                  {
                     string? ContentSecurityPolicy = null;
                     // Reads whatever policy is already on the response; the first middleware in
                     // Configure sets one before the Swagger UI runs.
                     var response = httpContextAccessor.HttpContext.Response;
                     if (response != null)
                     {
                        ContentSecurityPolicy = response.Headers.ContentSecurityPolicy;
                     }

                     if (!string.IsNullOrEmpty(ContentSecurityPolicy))
                     {
                        //ignoring the result since the subsequent response.Headers.ContentSecurityPolicy will either be replaced with nonce-{nonceValue} or generaic 'nonce'
                        var nonceKeyIndex = ContentSecurityPolicy.IndexOf("nonce-");
                        // 6 is the length of "nonce-". Example: in a policy containing
                        // 'nonce-abc123', the start index lands on "a" and the end index on the
                        // closing quote, so the extracted value is "abc123".
                        var nonceValueStartindex = nonceKeyIndex + 6;
                        var nonceValueEndIndex = ContentSecurityPolicy.IndexOf("'", nonceValueStartindex);

                        // |----- do we have a unique nonce defined?  yes:
                        if (nonceKeyIndex > -1)
                        {
                           var nonceValue = ContentSecurityPolicy.Substring(nonceValueStartindex, (nonceValueEndIndex - nonceValueStartindex));
                           // Adds a trusted-types default policy after an existing
                           // require-trusted-types-for directive. If the header has no such
                           // directive, Replace leaves it unchanged.
                           response.Headers.ContentSecurityPolicy = ContentSecurityPolicy.Replace("require-trusted-types-for 'script';", "require-trusted-types-for 'script'; trusted-types default 'allow-duplicates';");
                           if (!string.IsNullOrEmpty(nonceValue))
                           {
                              // Every "%(ScriptNonce)" placeholder in the page, in any letter
                              // case, receives the nonce, so the page carries the same value as
                              // the header.
                              result = result.Replace("%(ScriptNonce)", $"{nonceValue}", System.StringComparison.OrdinalIgnoreCase);
                           }
                        }
                     }

                     // Returns the UTF-8 bytes of the page, whether patched or not. An empty
                     // resource yields an empty stream instead.
                     return new MemoryStream(Encoding.UTF8.GetBytes(result));
                  }

                  return new MemoryStream();
               };
            });

         ObrovikAuthentication.AddObrovikAuthentication(services);
      }

      public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IHostApplicationLifetime applicationLifetime)
      {
         #region security - response headers
         // Registered first, so these headers are set before any later middleware runs and are
         // present on every response unless a later step changes them.
         app.Use((context, next) =>
         {
            // https://complianceandprivacy.com/set-csp-http-response-header-to-block-malicious-attacks-in-asp-net-c-sharp-app-and-for-amazon-aws-web-services-%E2%80%8B
            // Set unsafe-eval, unsafe-inline since required by some scripts we don't control
            context.Response.Headers.ContentSecurityPolicy = "default-src 'self' 'unsafe-inline' 'unsafe-eval'; " +
               "font-src 'self' data:; " +
               "img-src 'self' data: blob:; " +
               "form-action 'self'; " +
               "object-src 'self'; " +
               "frame-ancestors 'self'; " +
               "upgrade-insecure-requests; " +
               "block-all-mixed-content";

            context.Response.Headers.StrictTransportSecurity = "max-age=31536000; includeSubDomains";
            context.Response.Headers.XFrameOptions = "deny";   // | https://wiki.owasp.org/index.php/List_of_useful_HTTP_headers#X-Frame-Options
            context.Response.Headers.XContentTypeOptions = "nosniff";   // | https://wiki.owasp.org/index.php/Clickjacking
            context.Response.Headers.Add("Referrer-Policy", "no-referrer");
            context.Response.Headers.Add("X-Permitted-Cross-Domain-Policies", "none");
            context.Response.Headers.Add("Permissions-Policy", "accelerometer=(), autoplay=(), camera=(), cross-origin-isolated=(), display-capture=(), encrypted-media=(), fullscreen=(), geolocation=(), gyroscope=(), keyboard-map=(), magnetometer=(), microphone=(), midi=(), payment=(), picture-in-picture=(), publickey-credentials-get=(), screen-wake-lock=(), sync-xhr=(self), usb=(), web-share=(), xr-spatial-tracking=(), clipboard-read=(), clipboard-write=(self), gamepad=(), hid=(), idle-detection=(), interest-cohort=(), serial=(), unload=()");
            context.Response.Headers.Add("Cross-Origin-Embedder-Policy", "require-corp");
            context.Response.Headers.Add("Cross-Origin-Opener-Policy", "same-origin");
            context.Response.Headers.Add("Cross-Origin-Resource-Policy", "same-origin");

            // Required for rewinding the request body for re-reading (seecurity log scanning)
            context.Request.EnableBuffering();

            return next.Invoke();
         });
         #endregion

         // Sits ahead of every middleware that writes a body, so their output passes through
         // compression.
         app.UseResponseCompression();

         // Placed after compression and ahead of everything below it, so it wraps every later
         // middleware and controller.
         app.UseMiddleware<CustomExceptionHandlerMiddleware>();
         
         // Note that this redirect middleware handles the UI redirect when the service is
         // directly launched.  If launched via the WPF, the WPF will handle that redirect.
         app.UseMiddleware<RedirectMiddleware>();

         app.UseMiddleware<ReadmeModelsMiddleware>();
         app.UseStaticFilesAccess();
         app.UseMiddleware<DefaultFilesMiddleware>();
         // Uses default static-file options. A file type it does not know, such as .properties, is
         // passed on to the second static-file step below, where it is mapped to text/plain.
         app.UseMiddleware<StaticFileMiddleware>();

         var provider = new FileExtensionContentTypeProvider();
         // Without this mapping, a .properties file has no content type and is not served.
         provider.Mappings[".properties"] = "text/plain";

         app.UseStaticFiles(new StaticFileOptions()
         {
            ContentTypeProvider = provider
         });


         // Routing must come before CORS, authentication and authorization so they see the matched
         // endpoint, and UseEndpoints must come after all of them.
         app.UseRouting();

         //start explicitly calling CORS
         app.UseCors("OBROVIKPolicy");
         //end
         app.UseSystemAccess();
         app.UseRequestRoute();

         app.UseEulaAccess();

         app.UseEstablishedDbConnectionMiddleware();

         // Built-in authentication runs first, then the two custom schemes. All three sit after
         // routing and before authorization.
         app.UseAuthentication()
            .UseWindowsAuthentication()
            .UseObrovikAuthentication();

         app.UseAuthorization();
         // A request that matches a controller ends here, so only unmatched requests reach the
         // Swagger middlewares below.
         app.UseEndpoints(endpoints => endpoints.MapControllers());
         
         
         // Enable middleware to verify the authorization to allow the client use the swagger
         app.UseMiddleware<VELRITIX.Main.Launcher.SwaggerConfig.SwaggerAuthorizedMiddleware>();

         // Enable middleware to serve generated Swagger as a JSON endpoint.
         app.UseSwagger(c =>
         {
            // Serves each generated document at apidocs/{documentName}/ndmapi.json. The UI links
            // built by GenerateSwaggerEndpoints follow the same pattern.
            SwaggerConfigurator.SetRouteTemplate(c);
         });


         app.UseSwaggerUI(options =>
         {
            SwaggerConfigurator.GenerateSwaggerEndpoints(options);
         });

         // Runs last and registers the lifecycle actions with this host's lifetime.
         SetApplicationEventHandlers(applicationLifetime);
      }
      /// <summary>
      /// Skips each null action, so any mix of the three may be registered.
      /// </summary>
      private void SetApplicationEventHandlers(IHostApplicationLifetime applicationLifetime)
      {
         if (ApplicationStartedHandler != null)
         {
            applicationLifetime.ApplicationStarted.Register(ApplicationStartedHandler);
         }
         if (ApplicationStoppingHandler != null)
         {
            applicationLifetime.ApplicationStopping.Register(ApplicationStoppingHandler);
         }
         if (ApplicationStoppedHandler != null)
         {
            applicationLifetime.ApplicationStopped.Register(ApplicationStoppedHandler);
         }
      }

      /// <summary>
      /// Resolves this host's own name and keeps only the IPv4 addresses, in the order they are
      /// returned, so no IPv6 origins are added. Blocks on the asynchronous lookup through .Result.
      /// </summary>
      private List<string> GetLocalIPAddress()
      {
         var ipAddresses = new List<string>();
         IPAddress[] addr = Dns.GetHostAddressesAsync(Dns.GetHostName()).Result;
         foreach (var item in addr)
         {
            if (item.AddressFamily == AddressFamily.InterNetwork)
            {
               ipAddresses.Add(item.ToString());
            }
         }

         return ipAddresses;
      }

      /// <summary>
      /// Each address adds one HTTP and one HTTPS origin, so n addresses give 2n + 2 origins.
      /// Example: ports 5000 and 5001 with one local address A give HTTP on localhost:5000, HTTPS
      /// on localhost:5001, HTTP on A:5000 and HTTPS on A:5001.
      /// </summary>
      private string[] GetOrigins(int port, int httpsPort)
      {
         var ips = GetLocalIPAddress();
         List<string> allowOrigins = new List<string> { $"http://localhost:{port}", $"https://localhost:{httpsPort}" };
         foreach (var ip in ips)
         {
            allowOrigins.Add($"http://{ip}:{port}");
            allowOrigins.Add($"https://{ip}:{httpsPort}");
         }

         return allowOrigins.ToArray();
      }

   }
}
