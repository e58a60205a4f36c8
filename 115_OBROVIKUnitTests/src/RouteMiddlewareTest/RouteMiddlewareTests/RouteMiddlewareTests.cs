/*
 * Unit tests for RouteMiddleware.Invoke. Each test builds a Moq HttpContext whose request supplies
 * a path and headers, plus protocol, method, host and content type where routing goes further.
 * SetUp builds a fresh middleware around a mocked next delegate, logger and registry client, so no
 * state carries from one test to the next. Pass-through cases check that the next delegate ran
 * exactly once with the same context. Routing cases record the response status code through a
 * setter callback and compare it with an expected value.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Moq;
using OBROVIK.UI.ApiGate.Infrastructure.Middleware;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OBROVIK.UnitTests.RouteMiddlewareTest.RouteMiddlewareTests
{
    [TestFixture]
    public class RouteMiddlewareTests
    {
        /// <summary>
        /// SetUp recreates this mock for every test and TearDown clears it. Tests that reach the
        /// registry set up GetService on it before invoking.
        /// </summary>
        private Mock<IRegistryClient> mockRegistryClient = null;
        /// <summary>
        /// This is the header name that the internal-call test makes ContainsKey report as present.
        /// A loose header mock returns false for any other key.
        /// </summary>
        private const string InternalCallRegistryHeader = "X-Internal-Call";
        private static readonly List<string> listOfInternalServices = new List<string>() { "authentication-service", "device-service", "notify-event", "notifications-service", "rule-service", "system-configuration-service", "view-service" };
        private Mock<ILogger<RouteMiddleware>> mockLogger = null;
        private Mock<RequestDelegate> mockDelegate = null;
        private RouteMiddleware RouteMiddleware = null;

        [SetUp]
        public void SetUp()
        {
            this.mockRegistryClient = new Mock<IRegistryClient>();
            this.mockLogger = new Mock<ILogger<RouteMiddleware>>();
            this.mockDelegate = new Mock<RequestDelegate>();

            // The constructor takes the next delegate, the logger and the registry client, in that
            // order. The tests later verify or configure these same mock instances.
            this.RouteMiddleware = new RouteMiddleware(
                this.mockDelegate.Object,
                this.mockLogger.Object,
                this.mockRegistryClient.Object
            );
        }

        [TearDown]
        public void TearDown()
        {
            this.mockRegistryClient = null;
            this.mockLogger = null;
            this.mockDelegate = null;
            this.RouteMiddleware = null;
        }

        #region Invoke - Get

        [Test]
        public void Invoke_GetService_EmptyURL()
        {
            // An empty string converts to an empty PathString, which covers a request that has no
            // path at all.
            const string emptyResourceUrl = "";

            var mockReqHeaders = new Mock<IHeaderDictionary>();
            var mockRequest = new Mock<HttpRequest>();
            mockRequest.Setup(req => req.Path).Returns(emptyResourceUrl);
            mockRequest.Setup(req => req.Headers).Returns(mockReqHeaders.Object);

            var mockHttpContext = new Mock<HttpContext>();
            mockHttpContext.Setup(a => a.Request).Returns(mockRequest.Object);

            // Wait blocks until the async Invoke finishes. Any exception thrown inside surfaces as
            // an AggregateException and fails the test before the verify runs.
            this.RouteMiddleware.Invoke(mockHttpContext.Object).Wait();

            //Verify that next delegate is called
            this.mockDelegate.Verify(x => x.Invoke(mockHttpContext.Object), Times.Once);
        }

        /// <summary>
        /// Each TestCase runs the method once. Every value starts with a slash because the implicit
        /// string-to-PathString conversion rejects a non-empty value without one.
        /// </summary>
        [Test]
        [TestCase("/service-registry")]
        [TestCase("/apidocs")]
        [TestCase("/lang")]
        public void Invoke_GetService_IgnoredResources(string ignotedResource)
        {
            var mockReqHeaders = new Mock<IHeaderDictionary>();
            var mockRequest = new Mock<HttpRequest>();
            mockRequest.Setup(req => req.Path).Returns(ignotedResource);
            mockRequest.Setup(req => req.Headers).Returns(mockReqHeaders.Object);

            var mockHttpContext = new Mock<HttpContext>();
            mockHttpContext.Setup(a => a.Request).Returns(mockRequest.Object);

            this.RouteMiddleware.Invoke(mockHttpContext.Object).Wait();

            //Verify that next delegate is called
            this.mockDelegate.Verify(x => x.Invoke(mockHttpContext.Object), Times.Once);
        }

        [Test]
        public void Invoke_GetService_InternalCall()
        {
            var mockReqHeaders = new Mock<IHeaderDictionary>();
            // Only this test reports the internal-call header as present. The path is the same one
            // the NotFound test uses, so the header is the only difference between the two setups.
            mockReqHeaders.Setup(h => h.ContainsKey(InternalCallRegistryHeader)).Returns(true);

            var mockRequest = new Mock<HttpRequest>();
            mockRequest.Setup(req => req.Path).Returns("/hypas-applications-service/applications/test_device3");
            mockRequest.Setup(req => req.Headers).Returns(mockReqHeaders.Object);

            var mockHttpContext = new Mock<HttpContext>();
            mockHttpContext.Setup(a => a.Request).Returns(mockRequest.Object);

            this.RouteMiddleware.Invoke(mockHttpContext.Object).Wait();

            //Verify that next delegate is called
            this.mockDelegate.Verify(x => x.Invoke(mockHttpContext.Object), Times.Once);
        }

        [Test]
        public void Invoke_GetService_NotFound()
        {
            string UriName = "uriName";
            // The value starts at 0, so if Invoke never assigns a status, the 404 assertion fails
            // rather than passing by default.
            int responseStatusCode = 0;
            ServiceDefinition serviceDef = null;
            var mockReqHeaders = new Mock<IHeaderDictionary>();

            var mockRequest = new Mock<HttpRequest>();
            mockRequest.Setup(req => req.Path).Returns("/hypas-applications-service/applications/test_device3");
            mockRequest.Setup(req => req.Protocol).Returns("HTTP/1.1");
            mockRequest.Setup(req => req.Method).Returns("GET");
            // HostString with an explicit port gives the request a host of localhost:9191.
            mockRequest.Setup(req => req.Host).Returns(new HostString("localhost", 9191));
            mockRequest.Setup(req => req.ContentType).Returns("application/json");
            mockRequest.Setup(req => req.Headers).Returns(mockReqHeaders.Object);

            var mockResponse = new Mock<HttpResponse>();
            // The callback records whatever the middleware assigns to StatusCode, since It.IsAny
            // matches any integer. The last assignment wins if the status is set more than once.
            mockResponse.SetupSet(d => d.StatusCode = It.IsAny<int>()).Callback<int>(d => responseStatusCode = d);

            var mockHttpContext = new Mock<HttpContext>();
            mockHttpContext.Setup(a => a.Request).Returns(mockRequest.Object);
            mockHttpContext.Setup(a => a.Response).Returns(mockResponse.Object);
            // A GetService lookup for this key returns a completed task holding a null definition.
            mockRegistryClient.Setup(x => x.GetService(UriName)).Returns(Task.FromResult(serviceDef));

            this.RouteMiddleware.Invoke(mockHttpContext.Object).Wait();

            ClassicAssert.True(responseStatusCode == 404);
        }

        public void Invoke_GetService_ProxyInwokeIsCalled()
        {
            int responseStatusCode = 0;
            string UriName = "hypas-applications-service";
            // UriName equals the first segment of the request path set below, and the endpoint
            // repeats the full local address of that path.
            var ServiceDef = new ServiceDefinition() { UriName = UriName, ServiceEndpoint = new Uri("http://localhost:9191/hypas-applications-service/applications/test_device3") };

            var mockReqHeaders = new Mock<IHeaderDictionary>();
            var mockRequest = new Mock<HttpRequest>();
            mockRequest.Setup(req => req.Path).Returns("/hypas-applications-service/applications/test_device3");
            mockRequest.Setup(req => req.Protocol).Returns("HTTP/1.1");
            mockRequest.Setup(req => req.Method).Returns("GET");
            mockRequest.Setup(req => req.Host).Returns(new HostString("localhost", 9191));
            mockRequest.Setup(req => req.ContentType).Returns("application/json");
            mockRequest.Setup(req => req.Headers).Returns(mockReqHeaders.Object);

            var mockResponse = new Mock<HttpResponse>();
            mockResponse.SetupSet(d => d.StatusCode = It.IsAny<int>()).Callback<int>(d => responseStatusCode = d);

            var mockHttpContext = new Mock<HttpContext>();
            mockHttpContext.Setup(a => a.Request).Returns(mockRequest.Object);
            mockHttpContext.Setup(a => a.Response).Returns(mockResponse.Object);
            // This GetService setup is keyed on the same segment that begins the path, so a lookup
            // by that name gets the non-null definition.
            mockRegistryClient.Setup(x => x.GetService(UriName)).Returns(Task.FromResult(ServiceDef));

            this.RouteMiddleware.Invoke(mockHttpContext.Object).Wait();

            // The expected status is 500, unlike the 404 in the NotFound test, where the only
            // registry setup returns null.
            ClassicAssert.True(responseStatusCode == 500);
        }

        #endregion
    }
}
